/*
 * Embedded statement base with no fields of its own, from which the do-while node derives.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeIterationsStatement : CodeEmbeddedStatement
	{
		public CodeIterationsStatement() {}
	}
}
