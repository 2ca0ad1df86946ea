/*
 * Snippet-weaving helpers for if statements: declare a Boolean result variable starting at false
 * and build a join point statement that passes it. Both names come from Name with dots turned into
 * underscores, so a.b gives a_b_thisResult.
 */
using System;

namespace Briraria.AST.Crosscuts.JoinPoints
{
	public partial class CodeIfStatementJoinPoint:CodeStatementJoinPoint
	{
		
		protected override void AddDeclarations(CodeBlockStatement b)
		{
			b.Block.Add( new CodeVariableDeclarationStatement("System.Boolean",Name.Replace('.','_')+"_thisResult",new CodePrimitiveExpression(false)));
		}
		protected override CodeStatement MakeThisJoinPoint()
		{
			string joinpoint = "briraria.Joinpoint " + Name.Replace('.','_') +  "_thisJoin_Point = new briraria.Joinpoint(null,null,"+Name.Replace('.','_')+"_thisResult, \"" + Name +"\", new System.Object[] {});";
			return new CodeSnippetStatement(joinpoint);
		}
	}
}
