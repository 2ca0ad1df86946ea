/*
 * AST node wrapping one inner expression. The property and the one-argument constructor share the
 * _Expression field, which the parameterless constructor leaves null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	[Serializable ]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public class CodeParenthesizedExpression : CodeExpression {

		private CodeExpression _Expression;

		public CodeExpression Expression {
			get {
				return _Expression;
			}
			set {
				_Expression = value;
			}
		}


		public CodeParenthesizedExpression() : base() {
		}

		public CodeParenthesizedExpression(CodeExpression Expression) {
			_Expression = Expression;
		}
	}
}
