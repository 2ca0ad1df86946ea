using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A break statement; the node type alone stands for the jump.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeBreakStatement : CodeJumpStatement
	{
		public CodeBreakStatement() {}
	}
}
