/*
 * Jump statement node with no fields; only its type sets it apart.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeContinueStatement : CodeJumpStatement
	{
		public CodeContinueStatement() {}
	}
}
