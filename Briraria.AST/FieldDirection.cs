using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Passing mode of a parameter or argument. In is the default (0), for which no keyword is
	/// written.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum FieldDirection
	{
		In = 0,
		Out,
		Ref
	}
}
