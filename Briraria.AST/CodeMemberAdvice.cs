/*
 * Abstract base for advice methods. The constructor copies the caller's parameters, keeps the
 * pointcut expression, names the method and then appends the shared thisJoinPoint parameter.
 * Derived classes implement Plan and call PrePlan. PrePlan settles the instance-level and public
 * attributes from the enclosing type, then matches the pointcut expression against the join points
 * using the lazily built Binding array. AdviceCount supplies a process-wide number that keeps
 * names distinct.
 */
using System;
using System.CodeDom;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public abstract class CodeMemberAdvice : CodeMemberMethod
	{
		private CodeParameterBinding[] binding;
		private CodeMemberCrosscutKind kind;
		private CodePointcutExpression _Pointcuts;

        /// <summary>
        /// An advice with no parameters of its own and an empty pointcut expression.
        /// </summary>
        public CodeMemberAdvice() : this(new CodeParameterDeclarationExpressionCollection(), new CodePointcutExpression())
        {
            Attributes = MemberAttributes.Public;
        }

        public CodeMemberAdvice(CodeParameterDeclarationExpressionCollection Params, CodePointcutExpression Pointcuts)
        {
            // Null parameter or pointcut arguments throw ArgumentNullException; an empty parameter
            // collection is accepted.
            if (Params != null)
                Parameters.AddRange(Params);
            else
                throw new ArgumentNullException("Params", "trying to constuct advice with null parameters.");

            if (Pointcuts != null)
                _Pointcuts = Pointcuts;
            else
                throw new ArgumentNullException("Pointcuts", "trying to constuct advice with null pointcuts.");

            // The name is taken before derived constructors set Kind, so it uses the default kind.
            // Each advice gets a unique counter suffix, for example "Briraria_advice_<kind>_3".
            MakeName();

            Parameters.Add(ASTFactory.ParamThisJoinPoint);

            Attributes = MemberAttributes.Public;
        }

		private void MakeName()
		{
            // Each read of AdviceCount.Count consumes one number, so every call yields a new
            // suffix, even for the same kind.
            Name = "Briraria_advice_" + Kind + "_" + AdviceCount.Count;
		}

		/*******************************************************************/
		// protected section
		/******************************************************************/
		abstract public void Plan(CodeJoinPointCollection Collection, PerClassJoinpointMatchCollection Set);
		
		/// <summary>
		/// An advice inside a role is first re-parented to the role's own parent, so the checks
		/// below see the enclosing type. Inside an aspect, the advice becomes instance level only
		/// if the aspect is. Inside any other type, every non-static advice becomes instance level.
		/// Advice left not instance level is made public. With no enclosing type, it throws
		/// ArgumentException.
		/// </summary>
		protected CodeJoinPointCollection PrePlan(CodeJoinPointCollection Collection)
		{
			if(Parent is CodeMemberRole)
				Parent = Parent.Parent;

			if(Parent is CodeTypeDeclaration)
			{
				CodeTypeDeclaration decl = (CodeTypeDeclaration)Parent;
                				
				if(decl is CodeAspectDeclaration)
				{
					if((decl.Attributes & MemberAttributes.InstanceLevel) != 0)
						Attributes |= MemberAttributes.InstanceLevel;
					
					if((Attributes & MemberAttributes.InstanceLevel) != 0)
						Attributes |= MemberAttributes.InstanceLevel;
				}
				else
					// If the advice is not within a AspectD, we'll always assume that it will be instance level (maybe should check if it will act on constructor?).
					if((Attributes & MemberAttributes.Static) == 0) // we do not include static ones.
						Attributes |= MemberAttributes.InstanceLevel;

                if ((Attributes & MemberAttributes.InstanceLevel) == 0)
                    Attributes |= MemberAttributes.Public;
			}
			else
				throw new ArgumentException(" Information about enclosing type not present. ");
			
			// The Binding array goes to Match first and is reported afterwards, so the report
			// reflects whatever matching recorded in it.
			CodeJoinPointCollection temp = Pointcuts.Match(Collection, Binding);

            CodeParameterBinding.ReportNoneBindings(Binding, SourceLocation, "advice");

            return temp;
        }

		// =================================================
		// PUBLIC
		// =================================================
		public CodeParameterBinding[] Binding
		{
			get
			{
				// Built from the current Parameters on first read and then cached. It must
				// therefore be read only after every constructor has added its parameters, because
				// later changes are not picked up.
				if(binding == null)
				{
					int size = this.Parameters.Count;
				
					this.binding = new CodeParameterBinding[size];
				
					for(int i = 0; i < size; i++)
					{
						binding[i] = new CodeParameterBinding();
						binding[i].Param = Parameters[i];
					
						if(Parameters[i] == ASTFactory.ParamThisJoinPoint)
							binding[i].Binding = CodeParameterBindingType.THISJOINPOINT;
						else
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
		
		/// <summary>
		/// Works like the action's FullName, except that reaching CodeNamespace.Root ends the walk,
		/// so that namespace's name never appears. For M in type C in namespace N, with the root
		/// above N, the result is N.C.M.
		/// </summary>
		protected string FullName(CodeTypeMember member)
		{		
			StringCollection list = new StringCollection();
			
			CodeObject p;
			
			for(p = member.Parent; p != null; p = p.Parent)
			{
				if(p is CodeNamespace && p != CodeNamespace.Root)
					list.Add(((CodeNamespace)p).Name);
				else
				if(p is CodeTypeMember)
					list.Add(((CodeTypeMember)p).Name); 	
				else
					break;
			}
			
			
			string tm = member.Name;
			
			if(list.Count >= 1)
			{
				tm = list[0] + "." + tm;
				for(int i = 1; i < list.Count; i++)
					if(list[i] != "" && list[i] != null)
					tm = list[i] + "." + tm;
				// -- item classe vazia --
			}
				
			return tm;
		}
        #region DeepCopy
        protected override Object DeepCopy(Object o)
        {
            // The pointcut expression is cloned and re-parented to the copy, so the two advices do
            // not share pointcut trees.
            CodeMemberAdvice ca = (CodeMemberAdvice)base.DeepCopy(o);

            ca._Pointcuts = (CodePointcutExpression)_Pointcuts.Clone();
            ca._Pointcuts.Parent = ca;

            return ca;
        }
        #endregion
    }

	/// <summary>
	/// Used to keep the different identifiers of each advice.
	/// </summary>
	class AdviceCount
	{
		/// <summary>
		/// Shared by every advice in the process. Count returns the value before incrementing, so
		/// successive reads give 0, 1, 2 and so on.
		/// </summary>
		private static int _Count = 0;
		public static int Count
		{
			get
			{
				_Count ++;
				return _Count - 1;
			}
		}
	}
}
