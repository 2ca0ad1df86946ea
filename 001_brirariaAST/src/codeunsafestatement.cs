using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Statement form of unsafe, wrapping a block.
	/// </summary>
	public partial class CodeUnsafeStatement : CodeEmbeddedStatement
	{
	}
}
