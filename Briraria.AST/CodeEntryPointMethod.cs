namespace Briraria.AST {

	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Adds no members, so only its type sets it apart from CodeMemberMethod.
	/// </summary>
	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public partial class CodeEntryPointMethod : CodeMemberMethod {
		public CodeEntryPointMethod ()
		{
		}
	}
}
