using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Operators of a shift expression.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum CodeShiftOperatorType
	{
		LeftShift,
		RightShift
	}
}
