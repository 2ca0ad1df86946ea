using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// All four parts are null after the parameterless constructor.
	/// </summary>
	public partial class CodeForEachStatement : CodeIterationsStatement
	{
	}
}
