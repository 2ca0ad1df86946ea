/*
 * Marks an argument with its passing direction by pairing a direction value with the expression
 * passed; both are fixed at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An argument passed by ref or out.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeDirectionExpression : CodeExpression
	{
		private FieldDirection direction;
		private CodeExpression expression;

		/// <summary>
		/// For ref x, the expression is x and direction carries the ref mode.
		/// </summary>
		public CodeDirectionExpression(FieldDirection direction, CodeExpression expression)
		{
			this.direction = direction;
			this.expression = expression;
		}

		public FieldDirection Direction
		{
			get { return direction; }
		}

		public CodeExpression Expression
		{
			get { return expression; }
		}
	}
}
