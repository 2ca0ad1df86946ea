/*
 * Switch join points declare an Object result variable set to null, and their join point snippet
 * passes null in the result position; names come from Name with dots replaced by underscores.
 */
using System;
namespace Briraria.AST.Crosscuts.JoinPoints
{
	public partial class CodeSwitchStatementJoinPoint:CodeStatementJoinPoint
	{
		protected override void AddDeclarations(CodeBlockStatement b)
		{
			b.Block.Add( new CodeVariableDeclarationStatement("System.Object",Name.Replace('.','_')+"_thisResult",new CodePrimitiveExpression(null)));		
		}
		protected override CodeStatement MakeThisJoinPoint()
		{
			string joinpoint = "briraria.Joinpoint " + Name.Replace('.','_')+"_thisJoin_Point = new briraria.Joinpoint(null,null,null , \"" + Name +"\", new System.Object[] {});";
			return new CodeSnippetStatement(joinpoint);
		}
	}
}
