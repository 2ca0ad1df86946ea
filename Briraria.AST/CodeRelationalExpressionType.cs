using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Operators of a relational expression; IS, GE, LE, GT and LT are other spellings.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum CodeRelationalExpressionType
	{
		Is,
		As,
		GreaterThanOrEqual,
		LessThanOrEqual,
		GreaterThan,
		LessThan,
		IS = Is,
		GE = GreaterThanOrEqual,
		LE = LessThanOrEqual,
		GT = GreaterThan,
		LT = LessThan
	}
}
