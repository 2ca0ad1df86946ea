using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a "switch .. case" statement.
	/// </summary>
	public partial class CodeSwitchStatement : CodeSelectionStatement
	{
	}
}
