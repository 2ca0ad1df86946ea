/*
 * Embedded statement node with no fields, so it carries nothing but its type.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeEmptyStatement : CodeEmbeddedStatement
	{
		public CodeEmptyStatement() {}
	}
}
