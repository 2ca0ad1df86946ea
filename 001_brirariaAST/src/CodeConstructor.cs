using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Both argument lists are created on first read, so callers add to them in place.
	/// </summary>
	public partial class CodeConstructor : CodeMemberMethod
	{
	}
}
