using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Type of the value of a CodePrimitiveExpression.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum Primitive
	{
		Null,
		String,
		Char,
		Int8,
		Int16,
		Int32,
		UInt32,
		UInt64,
		Int64,
		Float,
		Double,
		Decimal,
		Bool
	}
}
