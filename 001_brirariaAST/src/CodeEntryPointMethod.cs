using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Adds nothing to CodeMemberMethod; only the type tells the two apart.
	/// </summary>
	public partial class CodeEntryPointMethod : CodeMemberMethod
	{
	}
}
