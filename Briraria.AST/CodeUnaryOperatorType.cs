using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Operators of a unary expression.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum CodeUnaryOperatorType
	{
		PostDecrement,
		PostIncrement,
		PreDecrement,
		PreIncrement,
		Reference,
		ReferenceContent,
		Multiply,
		Substract,
		Add,
		Negative,
		BitNegative
	}
}
