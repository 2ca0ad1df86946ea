using System;
using System.CodeDom;
using System.Collections;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;

namespace Briraria.AST
{
    /// <summary>
    /// Around advice. The stored return type is void or object, and the runtime AroundADP parameter
    /// follows the join point parameter.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberAroundAdvice : CodeMemberAdvice
	{
		private CodeTypeReference OriginalReturnType;
        		
		/// <summary>
		/// A void around advice with no parameters of its own; the proceed handle comes last.
		/// </summary>
		public CodeMemberAroundAdvice():base()
        {
            this.Kind = CodeMemberCrosscutKind.Around;
			Parameters.Add( new CodeParameterDeclarationExpression("Briraria.Runtime.AroundADP", "adp") );
        }

		public CodeMemberAroundAdvice(CodeTypeReference type, CodeParameterDeclarationExpressionCollection Params, CodePointcutExpression Pointcuts):base(Params, Pointcuts)
		{
			this.OriginalReturnType = type;
			
			// Hardcoding is neeed to ensure tru return of every AO context. Since we have lost the type information from 
			// the pointcuts' return type, we'll treat them always as returning Object. The return type should be casted before
			// being used by the user.
			if(type.BaseType == "System.Void")
			{
				ReturnType = type;
			}
			else
			{
				ReturnType = new CodeTypeReference("System.Object");
			}
			
			this.Kind = CodeMemberCrosscutKind.Around;
			
			// Added after the join point, so the proceed handle comes last.
			Parameters.Add( new CodeParameterDeclarationExpression("Briraria.Runtime.AroundADP", "adp") );
		}
		
		#region Plan
		public override void Plan(CodeJoinPointCollection Collection, PerClassJoinpointMatchCollection Set)
		{
			CodeJoinPointCollection temp = PrePlan(Collection);
			
			if((Attributes & MemberAttributes.InstanceLevel) != 0)
			{
				IEnumerator enumerator = temp.GetEnumerator();
						
				while(enumerator.MoveNext())
				{
					CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;

					jp.InstanceLevelAround = true;
										
					Set.Add(jp.Parent, this, jp);
				}						
			}
			else
			{
				IEnumerator enumerator = temp.GetEnumerator();

				while(enumerator.MoveNext())
				{
					CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;

					// Type-level around advice is collected on the join point to be woven later.
					// No call is built here.
					jp.TypeLevelAroundCrosscuts.Add(this);
				}
			}	
		}
		#endregion Plan
	}
}
