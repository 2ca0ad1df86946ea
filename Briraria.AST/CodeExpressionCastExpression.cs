/*
 * Expression node for a cast. It holds the target type, itself stored as an expression, and the
 * operand being cast. Both are plain properties that start null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable]
	public class CodeExpressionCastExpression : CodeExpression {
		public CodeExpressionCastExpression() {}
		/// <summary>
		/// The target type comes first and the operand second; both are stored as given, null
		/// included.
		/// </summary>
		public CodeExpressionCastExpression( CodeExpression TargetType, CodeExpression Expression ) {
			_TargetType = TargetType;
			_Expression = Expression;
		}
		private CodeExpression _Expression = null;
		private CodeExpression _TargetType = null;
		public CodeExpression Expression {
			get{return _Expression;}
			set{_Expression = value;}
		}
		public CodeExpression TargetType {
			get{return _TargetType;}
			set{_TargetType = value;}
		}
	}
}
