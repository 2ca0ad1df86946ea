using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Adds nothing to CodeMemberMethod; only the type tells the two apart.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeEntryPointMethod : CodeMemberMethod
	{
		public CodeEntryPointMethod() {}
	}
}
