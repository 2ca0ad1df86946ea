/*
 * Models a shift as two operand expressions and an operator, all settable separately. A new node
 * is therefore a LeftShift, the enum's first value, with null operands until they are filled.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A shift: Left << Right or Left >> Right.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeShiftExpression : CodeExpression
	{
		private CodeExpression left;
		private CodeShiftOperatorType _Operator;
		private CodeExpression right;

		public CodeExpression Left
		{
			get { return left; }
			set { left = value; }
		}

		public CodeShiftOperatorType Operator
		{
			get { return _Operator; }
			set { _Operator = value; }
		}

		public CodeExpression Right
		{
			get { return right; }
			set { right = value; }
		}
	}
}
