namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an event declaration.</para>
	/// </summary>
	public partial class CodeMemberEvent : CodeTypeMember {
	}
}
