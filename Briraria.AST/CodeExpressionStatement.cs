using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Represents a statement that consists of an expressions as a statement.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeExpressionStatement : CodeStatement
	{
		/// <summary>
		/// Holds the expression that this node evaluates as a statement; it is null when the
		/// parameterless constructor was used and nothing was set.
		/// </summary>
		private CodeExpression expression;

		/// <summary>
		/// Initializes a new instance of CodeExpressionStatement.
		/// </summary>
		public CodeExpressionStatement() : base() { }

		/// <summary>
		/// Initializes a new instance of CodeExpressionStatement using the provided expression.
		/// </summary>
		public CodeExpressionStatement(CodeExpression expression)
		{
			// Assigns through the property, so any logic later added to the setter also runs here.
			this.Expression = expression;
		}

		/// <summary>
		/// Gets or sets the expression used for this statement.
		/// </summary>
		public CodeExpression Expression
		{
			get { return expression; }
			set { expression = value; }
		}
				
	}
}
