using System;
namespace Briraria.AST.Crosscuts.JoinPoints
{
	public class CodeSwitchStatementJoinPoint:CodeStatementJoinPoint
	{
		public CodeSwitchStatementJoinPoint(string Name,CodeSwitchStatement Location):base(Name,Location)
		{
		}
		public override string Kind
		{
			get
			{
				return "SwitchStatement";
			}
		}
		protected override void AddDeclarations(CodeBlockStatement b)
		{
			// Typed System.Object so that a switch expression of any type can be stored; it starts
			// as null.
			b.Block.Add( new CodeVariableDeclarationStatement("System.Object",Name.Replace('.','_')+"_thisResult",new CodePrimitiveExpression(null)));		
		}
		protected override void AddInitializations(CodeStatementCollection s)
		{
			CodeSwitchStatement switchstmt = (CodeSwitchStatement) Location;
			CodeIdentifierExpression cie = new CodeIdentifierExpression(Name.Replace('.','_')+"_thisResult");
			// Unlike the if join point, the switch keeps its own condition rather than reading
			// this variable.
			s.Add(  new CodeExpressionsStatement( new CodeBinaryOperatorExpression(cie, CodeBinaryOperatorType.Assign, switchstmt.Condition)));

		}
		protected override CodeStatement MakeThisJoinPoint()
		{
			string joinpoint = "briraria.Joinpoint " + Name.Replace('.','_')+"_thisJoin_Point = new briraria.Joinpoint(null,null,null , \"" + Name +"\", new System.Object[] {});";
			CodeSnippetStatement jpstmt = new CodeSnippetStatement(joinpoint);
			return jpstmt;
		}
	}
}
