/*
 * Holds one inner CodeExpression as a child node of the expression tree; the wrapper adds no other
 * state, so what it means is decided by the code that walks or prints the tree.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <include file='doc\CodeUncheckedExpression.uex' path='docs/doc[@for="CodeUncheckedExpression"]/*' />
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeUnCheckedExpression : CodeExpression
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, until Expression is set.
		/// </summary>
		private CodeExpression _expression;

		/// <include file='doc\CodeCheckedExpression.uex' path='docs/doc[@for="CodeUncheckedExpression.CodeUncheckedCodeCheckedExpression"]/*' />
        public CodeUnCheckedExpression()
		{
		}
		/// <include file='doc\CodeCheckedExpression.uex' path='docs/doc[@for="CodeUncheckedExpression.CodeUncheckedCodeCheckedExpression1"]/*' />
        public CodeUnCheckedExpression(CodeExpression expression)
		{
			_expression = expression;
		}

		/// <include file='doc\CodeCheckedExpression.uex' path='docs/doc[@for="CodeUncheckedExpression.Expression"]/*' />
		public CodeExpression Expression
		{
			get
			{
				return _expression;
			}
			set
			{
				_expression = value;
			}
		}
	}
}
