namespace Briraria.AST.Crosscuts.JoinPoints{
	using System;
	/// <summary>
	/// Represents an executable region join point that refers to a selection statement: switch.
	/// </summary>
	public partial class CodeSwitchStatementJoinPoint : CodeStatementJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodeSwitchStatementJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code statement in the source code
		/// </param>
		public CodeSwitchStatementJoinPoint(string Name, CodeSwitchStatement Location)
			:base(Name, Location)
		{
			// Object can hold whatever type the switch expression has.
			this.ReturnType = new CodeTypeReference("System.Object");
		}

		public override String Kind
		{
			get{return "SwitchStatement";}
		}

		/// <summary>
		/// The switch expression is evaluated once, into a local of its own type (var), before the
		/// switch runs; the result variable and the switch then both read that local.
		/// </summary>
		protected override void AddInitializations(CodeStatementCollection s)
		{
			CodeIdentifierExpression value = new CodeIdentifierExpression(this.ThisResult.Identifier + "_Value");
			s.Add(new CodeVariableDeclarationStatement("var", value.Identifier, ((CodeSwitchStatement)this.Location).Condition));
			s.Add(
				new CodeExpressionsStatement(/* add the follow valueless expressions */
				/* equals expression locResult = expr */
					new CodeBinaryOperatorExpression(this.ThisResult,/* the location of the variable locResult variable. */
					CodeBinaryOperatorType.Assign,(/* assign operator */
					value /* aoid create a copy of expression. */
					)
				)
				)
				);

			((CodeSwitchStatement)this.Location).Condition = value;
		}
	}
}
