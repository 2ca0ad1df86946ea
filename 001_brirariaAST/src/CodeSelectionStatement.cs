using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Common base for the selection nodes; it adds no members of its own.
	/// </summary>
	public partial class CodeSelectionStatement : CodeEmbeddedStatement
	{
	}
}
