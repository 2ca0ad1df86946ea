/*
 * Iteration join points declare no result variable, and their join point snippet passes null in
 * the result position, naming the variable from Name with dots turned into underscores.
 */
using System;

namespace Briraria.AST.Crosscuts.JoinPoints
{
	public partial class CodeIterationStatementJoinPoint:CodeStatementJoinPoint
	{

		protected override void AddDeclarations(CodeBlockStatement b)
		{
			
		}
		protected override CodeStatement MakeThisJoinPoint()
		{
			string joinpoint = "briraria.Joinpoint " + Name.Replace('.','_')+"_thisJoin_Point = new briraria.Joinpoint(null,null,null , \"" + Name +"\", new System.Object[] {});";
			return new CodeSnippetStatement(joinpoint);
		}
	}
}
