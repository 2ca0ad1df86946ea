/*
 * Statement node holding an optional raw text snippet, which stays null unless the second
 * constructor or a caller sets it.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeDeclarationStatement : CodeStatement
	{
		public string Snippet = null;
		
		public CodeDeclarationStatement() { }

		public CodeDeclarationStatement(string Snippet) { this.Snippet = Snippet; }
	}
}
