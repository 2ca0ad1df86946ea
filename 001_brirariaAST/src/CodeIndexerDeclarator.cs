using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Identifier is null when the first constructor is used.
	/// </summary>
	public partial class CodeIndexerDeclarator
	{
	}
}
