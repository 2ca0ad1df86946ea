using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Represents a declaration for a event remove accessor.
	/// </summary>
	public partial class CodeRemoveAccessorDeclaration : CodeAccessorDeclaration
	{
	}
}
