/*
 * Stores a left operand, an operator and a right operand, all fixed at construction; Operator may
 * be an assignment kind, so a = b fits as well as a + b.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A binary operation or an assignment (Left Operator Right).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeBinaryOperatorExpression : CodeExpression
	{
		private CodeExpression left;
		private CodeBinaryOperatorType _Operator;
		private CodeExpression right;

		/// <summary>
		/// For a * b the parts are Left a, Multiply and Right b, and none of them can be changed
		/// later.
		/// </summary>
		public CodeBinaryOperatorExpression(CodeExpression left, CodeBinaryOperatorType op, CodeExpression right)
		{
			this.left = left;
			this._Operator = op;
			this.right = right;
		}

		public CodeExpression Left
		{
			get { return left; }
		}

		public CodeBinaryOperatorType Operator
		{
			get { return _Operator; }
		}

		public CodeExpression Right
		{
			get { return right; }
		}
	}
}
