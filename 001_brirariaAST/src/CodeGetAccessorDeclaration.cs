using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Holds no members of its own; only the type sets it apart from other accessors.
	/// </summary>
	public partial class CodeGetAccessorDeclaration : CodeAccessorDeclaration
	{
	}
}
