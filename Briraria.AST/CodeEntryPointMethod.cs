namespace Briraria.AST {

	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Adds no members, so only its type sets it apart from CodeMemberMethod.
	/// Adds nothing to CodeMemberMethod; only the type tells the two apart.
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
