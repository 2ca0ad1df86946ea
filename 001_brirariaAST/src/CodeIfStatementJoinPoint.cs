using System;

namespace Briraria.AST.Crosscuts.JoinPoints
{
	public class CodeIfStatementJoinPoint:CodeStatementJoinPoint
	{
		public CodeIfStatementJoinPoint(string Name,CodeIfStatement Location):base(Name,Location)
		{
		}
		public override string Kind
		{
			get
			{
				return "IfStatement";
			}
		}
		
		protected override void AddDeclarations(CodeBlockStatement b)
		{
			// Declared outside the try with a default of false so that the finally block can still
			// read it.
			b.Block.Add( new CodeVariableDeclarationStatement("System.Boolean",Name.Replace('.','_')+"_thisResult",new CodePrimitiveExpression(false)));
		}
		protected override void AddInitializations(CodeStatementCollection s)
		{
			CodeIfStatement ifstmt = (CodeIfStatement) Location;
			CodeIdentifierExpression cie = new CodeIdentifierExpression(Name.Replace('.','_')+"_thisResult");
			// The condition is evaluated once into the variable, and the if then tests the
			// variable, so the join point sees the same value.
			s.Add(  new CodeExpressionsStatement( new CodeBinaryOperatorExpression(cie, CodeBinaryOperatorType.Assign, ifstmt.Condition)));
			ifstmt.Condition =  cie;
		}
		protected override CodeStatement MakeThisJoinPoint()
		{
			string joinpoint = "briraria.Joinpoint " + Name.Replace('.','_') +  "_thisJoin_Point = new briraria.Joinpoint(null,null,"+Name.Replace('.','_')+"_thisResult, \"" + Name +"\", new System.Object[] {});";
			CodeSnippetStatement jpstmt = new CodeSnippetStatement(joinpoint);
			return jpstmt;
		}
	}
}
