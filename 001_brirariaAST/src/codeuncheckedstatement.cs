using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Statement form of unchecked, which wraps a whole block instead of one expression.
	/// </summary>
	public partial class CodeUnCheckedStatement : CodeEmbeddedStatement
	{
	}
}
