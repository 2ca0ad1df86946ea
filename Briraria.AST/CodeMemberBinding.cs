/*
 * Abstract base for binding members that tie a pointcut expression to a method named by the Method
 * string. Unlike advice, it is a plain type member: it adds no thisJoinPoint parameter and takes
 * no generated name. Its modifiers and custom attributes come straight from the caller, either
 * unpacked from a CodeCrosscutDeclaration or passed separately. Derived classes implement Plan and
 * use PrePlan, which fixes the instance-level and public attributes from the enclosing type and
 * matches the pointcut against the join points with the Binding array.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public abstract class CodeMemberBinding : CodeTypeMember
    {
        private CodeParameterBinding[] binding;
        private CodeMemberCrosscutKind kind;
        private CodePointcutExpression _Pointcuts;
        public string Method;
        /// <summary>
        /// Reached through Parameters, which creates an empty collection on first use, so
        /// Parameters never returns null.
        /// </summary>
        public CodeParameterDeclarationExpressionCollection _Parameters;

        abstract public void Plan(CodeJoinPointCollection Collection, PerClassJoinpointMatchCollection Set);

        public CodeMemberBinding()
        {
            Attributes = MemberAttributes.Public;
        }

        /// <summary>
        /// Null cd.Params leaves the parameter list empty, while a null cd.Pointcut throws
        /// ArgumentNullException. cd.atribs replaces the modifiers outright, and cd.atrs are
        /// appended to CustomAttributes when present.
        /// </summary>
        public CodeMemberBinding(CodeCrosscutDeclaration cd, string method_name, CodeParameterDeclarationExpressionCollection Params)
        {
            if (cd.Params != null)
                Parameters.AddRange(cd.Params);

            if (cd.Pointcut != null)
                _Pointcuts = cd.Pointcut;
            else
                throw new ArgumentNullException("Pointcuts", "trying to constuct binding with null pointcuts.");

            Attributes = cd.atribs;

            if (cd.atrs != null)
                CustomAttributes.AddRange(cd.atrs);

            Method = method_name;
        }

        /// <summary>
        /// Follows the same rules as the crosscut-based constructor, with the pieces passed one by
        /// one.
        /// </summary>
        public CodeMemberBinding(CodeAttributeDeclarationCollection atrs, MemberAttributes atribs, CodePointcutExpression Pointcut, string method_name, CodeParameterDeclarationExpressionCollection Params)
        {
            if (Params != null)
                Parameters.AddRange(Params);

            if (Pointcut != null)
                _Pointcuts = Pointcut;
            else
                throw new ArgumentNullException("Pointcuts", "trying to constuct binding with null pointcuts.");

            Attributes = atribs;

            if (atrs != null)
                CustomAttributes.AddRange(atrs);

            Method = method_name;
        }

        /// <summary>
        /// A member inside a role is first moved up to the role's parent. Inside an aspect, it
        /// inherits instance level from the aspect. Inside any other type, a non-static member
        /// becomes instance level. Anything left not instance level is made public. With no
        /// enclosing type, it throws ArgumentException. The unbound-parameter report is labelled
        /// advice here as well.
        /// </summary>
        protected CodeJoinPointCollection PrePlan(CodeJoinPointCollection Collection)
        {
            if (Parent is CodeMemberRole)
                Parent = Parent.Parent;

            if (Parent is CodeTypeDeclaration)
            {
                CodeTypeDeclaration decl = (CodeTypeDeclaration)Parent;

                if (decl is CodeAspectDeclaration)
                {
                    if ((decl.Attributes & MemberAttributes.InstanceLevel) != 0)
                        Attributes |= MemberAttributes.InstanceLevel;

                    if ((Attributes & MemberAttributes.InstanceLevel) != 0)
                        Attributes |= MemberAttributes.InstanceLevel;
                }
                else
                    if ((Attributes & MemberAttributes.Static) == 0)
                        Attributes |= MemberAttributes.InstanceLevel;

                if ((Attributes & MemberAttributes.InstanceLevel) == 0)
                    Attributes |= MemberAttributes.Public;
            }
            else
                throw new ArgumentException(" Information about enclosing type not present. ");

            CodeJoinPointCollection temp = Pointcuts.Match(Collection, Binding);

            CodeParameterBinding.ReportNoneBindings(Binding, SourceLocation, "advice");

            return temp;
        }

        public CodeParameterBinding[] Binding
        {
            get
            {
                if (binding == null)
                {
                    // Cached on first read. Every slot starts as NONE, since no parameter is
                    // treated as thisJoinPoint here, and the pointcut designators bind the slots
                    // during matching. Parameters added later are not picked up.
                    binding = new CodeParameterBinding[Parameters.Count];

                    for (int i = 0; i < Parameters.Count; i++)
                    {
                        binding[i] = new CodeParameterBinding();
                        binding[i].Param = Parameters[i];
                        binding[i].Binding = CodeParameterBindingType.NONE;
                    }
                }

                return binding;
            }
        }

        public CodeMemberCrosscutKind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        public CodePointcutExpression Pointcuts
        {
            get
            {
                return _Pointcuts;
            }
            set
            {
                _Pointcuts = value;
            }
        }

        public CodeParameterDeclarationExpressionCollection Parameters
        {
            get
            {
                if (_Parameters == null)
                    _Parameters = new CodeParameterDeclarationExpressionCollection();

                return _Parameters;
            }
        }

        /// <summary>
        /// Climbs the parents while they are namespaces or type members and prefixes their names,
        /// nearest first, skipping every empty name, including the nearest one. For M in type C
        /// inside a namespace with an empty name, list is [C, ""] and the result is C.M.
        /// </summary>
        protected string FullName(CodeTypeMember member)
        {
            StringCollection list = new StringCollection();

            CodeObject p;

            for (p = member.Parent; p != null; p = p.Parent)
            {
                if (p is CodeNamespace)
                    list.Add(((CodeNamespace)p).Name);
                else
                if (p is CodeTypeMember)
                    list.Add(((CodeTypeMember)p).Name);
                else
                    break;
            }

            string tm = member.Name;

            if (list.Count >= 1)
            {
                if (list[0] != "")
                    tm = list[0] + "." + tm;
                for (int i = 1; i < list.Count; i++)
                    if (list[i] != "" && list[i] != null)
                        tm = list[i] + "." + tm;
            }

            return tm;
        }

        #region DeepCopy
        protected override Object DeepCopy(Object o)
        {
            // The copy gets its own cloned pointcut expression, whose parent is the copy.
            CodeMemberBinding cb = (CodeMemberBinding)base.DeepCopy(o);

            cb._Pointcuts = (CodePointcutExpression)_Pointcuts.Clone();
            cb._Pointcuts.Parent = cb;

            return cb;
        }
        #endregion
    }
}
