namespace Briraria.AST.Crosscuts.JoinPoints{
	using System;
	/// <summary>
	/// Represents an executable region join point that refers to a selection statement: if-then-else.
	/// </summary>
	public partial class CodeIfStatementJoinPoint : CodeStatementJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodeIfStatementJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code statement in the source code
		/// </param>
		public CodeIfStatementJoinPoint(string Name, CodeIfStatement Location)
			:base(Name, Location)
		{
			// The result is the value of the if condition.
			this.ReturnType = new CodeTypeReference("System.Boolean");
		}
		
		public override String Kind
		{
			get
			{return "IfStatement";}
		}

		/// <summary>
		/// The condition is evaluated once into the result variable, and the if then tests that
		/// variable. Advice therefore sees the value the branch actually used. The condition
		/// expression is moved, not copied.
		/// </summary>
		protected override void AddInitializations(CodeStatementCollection s)
		{
			CodeIdentifierExpression id = this.ThisResult;
			s.Add( 
				new CodeExpressionsStatement( /* add the follow valueless expressions */
				/*
					locResult = expr
				*/
					new CodeBinaryOperatorExpression(id,/* the location of the variable locResult variable. */
					CodeBinaryOperatorType.Assign,(/* assign operator */
					(CodeIfStatement)this.Location).Condition /* aoid create a copy of expression. */
					)
				)
				);

			((CodeIfStatement)this.Location).Condition = id;
		}
	}
}
