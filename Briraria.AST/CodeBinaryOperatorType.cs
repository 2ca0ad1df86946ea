using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Operators of a binary expression, assignments included.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum CodeBinaryOperatorType
	{
		Add,
		Assign,
		BitwiseAnd,
		BitwiseOr,
		ExclusiveOr,
		BooleanAnd,
		BooleanOr,
		Divide,
		GreaterThan,
		GreaterThanOrEqualTo,
		IdentityEquality,
		IdentityInEquality,
		/// <summary>
		/// Other spelling of IdentityInEquality.
		/// </summary>
		IdentityInequality = IdentityInEquality,
		LessThan,
		LessThanOrEqualTo,
		Modulus,
		Multiply,
		Subtract,
		ValueEquality,
		AddAssignment,
		DivideAssignment,
		ModAssignment,
		PlusAssignment,
		MinusAssignment,
		LeftShiftAssignment,
		RightShiftAssignemnt,
		BitAndAssignemnt,
		BitOrAssignemnt,
		BitXorAssignemnt
	}
}
