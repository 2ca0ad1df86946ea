namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an operator declaration.</para>
	/// </summary>
	public partial class CodeMemberOperator : CodeSnippetTypeMember {
	}
}
