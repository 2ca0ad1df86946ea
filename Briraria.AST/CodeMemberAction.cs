/*
 * Describes an action member that carries a parameter list and a pointcut expression. Binding
 * lazily turns the parameters into binding slots. FullName builds a dotted name from the enclosing
 * namespaces and types, and DeepCopy duplicates the member.
 */
using System;
using System.CodeDom;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using Briraria.Utils;

namespace Briraria.AST
{
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberAction : CodeTypeMember
	{
		private CodeParameterDeclarationExpressionCollection _Params;
		private CodePointcutExpression _Pointcuts;
        private CodeParameterBinding[] binding = null;
		
		public CodeMemberAction() {}
		
		public CodeMemberAction(string name, 
							   CodeParameterDeclarationExpressionCollection Params, 
		                       CodePointcutExpression Pointcuts)
		{
			Name = name;
			_Params = Params;
			_Pointcuts = Pointcuts;
		}

		public CodeParameterDeclarationExpressionCollection Parameters
		{
			get
			{
				return _Params;
			}
			set
			{
				_Params = value;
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
		/// Walks up from the member's parent while the parents are namespaces or type members,
		/// stopping at the first parent of any other kind. It then prefixes those names, nearest
		/// first. For M inside type C inside namespace N, list is [C, N] and the result is N.C.M.
		/// The nearest name is always prefixed; farther names are skipped when empty or null.
		/// </summary>
		protected string FullName(CodeTypeMember member)
		{		
			StringCollection list = new StringCollection();
			
			CodeObject p;
			
			for(p = member.Parent; p != null; p = p.Parent)
			{
				if(p is CodeNamespace)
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
			base.DeepCopy(o);
						
			CodeMemberAction copy = (CodeMemberAction)o;
				
			if(_Params != null)
			{
				copy._Params = new CodeParameterDeclarationExpressionCollection();
			
				copy._Params.AddRange(_Params);			   
			}
		
			// The pointcut expression is shared with the copy, not cloned.
			copy.Pointcuts = _Pointcuts;
		
			return copy;	
		}
		#endregion
		
        public CodeParameterBinding[] Binding
        {
            get
            {
                // Built once on first read and then cached, so parameters changed afterwards are
                // not reflected. A parameter that is the very ASTFactory.ParamThisJoinPoint object
                // binds to THISJOINPOINT, and every other parameter starts as NONE. Null
                // Parameters gives an empty array.
                if (binding == null)
                {
                    int size = 0;

                    if (Parameters != null)
                        size = Parameters.Count;

                    binding = new CodeParameterBinding[size];

                    for (int i = 0; i < size; i++)
                    {
                        binding[i] = new CodeParameterBinding();
                        binding[i].Param = Parameters[i];
                        if (Parameters[i] == ASTFactory.ParamThisJoinPoint)
                            binding[i].Binding = CodeParameterBindingType.THISJOINPOINT;
                        else
                            binding[i].Binding = CodeParameterBindingType.NONE;
                    }
                }

                return binding;
            }
        }

	}
}
