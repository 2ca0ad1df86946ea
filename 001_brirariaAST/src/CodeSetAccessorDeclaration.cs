using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a declaration for a property set accessor.
	/// </summary>
	public partial class CodeSetAccessorDeclaration : CodeAccessorDeclaration
	{
	}
}
