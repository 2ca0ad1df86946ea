using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The initializer is held in one of two forms: an expression list or a local variable
	/// declaration.
	/// </summary>
	public partial class CodeForStatement : CodeIterationsStatement
	{
	}
}
