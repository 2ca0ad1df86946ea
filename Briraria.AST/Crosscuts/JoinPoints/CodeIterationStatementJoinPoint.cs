/*
 * Join point for a loop statement, typed System.Void. It adds no initialization statements, so
 * weaving wraps the loop unchanged.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	public partial class CodeIterationStatementJoinPoint : CodeStatementJoinPoint
	{

		public CodeIterationStatementJoinPoint(string Name,CodeIterationsStatement Location )
			: base(Name, Location)
		{
			this.ReturnType = new CodeTypeReference("System.Void");
		}
		
		public override string Kind
		{
			get
			{return "IterationStatement";}
		}

		protected override void AddInitializations(CodeStatementCollection s)
		{

		}
	}
}
