/*
 * Wraps the single expression of checked(...), which is set in the constructor and read-only
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A checked expression: checked(Expression).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCheckedExpression : CodeExpression
	{
		private CodeExpression expression;

		/// <summary>
		/// For checked(a + b) the stored expression is the a + b node.
		/// </summary>
		public CodeCheckedExpression(CodeExpression expression)
		{
			this.expression = expression;
		}

		public CodeExpression Expression
		{
			get { return expression; }
		}
	}
}
