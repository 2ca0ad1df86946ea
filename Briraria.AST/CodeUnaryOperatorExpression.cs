/*
 * Pairs one operand expression with a CodeUnaryOperatorType as a node of the expression tree; both
 * are plain read-write values, so either constructor or the setters can fill them in any order.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <include file='doc\CodeUnaryOperatorExpression.uex' path='docs/doc[@for="CodeUnaryOperatorExpression"]/*' />
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeUnaryOperatorExpression : CodeExpression
	{
		private CodeExpression _Expression;

		private CodeUnaryOperatorType op;

		/// <summary>
		/// Leaves the operand null and the operator at its default value.
		/// </summary>
		public CodeUnaryOperatorExpression()
		{
		}
		
		public CodeUnaryOperatorExpression(CodeExpression Expression, CodeUnaryOperatorType op)
		{
			_Expression = Expression;
			this.op = op;
		}
		
		public CodeExpression Expression
		{
			get
			{
				return _Expression;
			}
			set
			{
				_Expression = value;
			}
		}
		
		public CodeUnaryOperatorType Operator
		{
			get { return op; }

			set { op = value; }
		}
		
	}
}
