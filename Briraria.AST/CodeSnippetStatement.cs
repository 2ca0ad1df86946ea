using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A statement given as literal source text.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeSnippetStatement : CodeStatement
	{
		private string value;

		public CodeSnippetStatement(string value)
		{
			this.value = value;
		}

		/// <summary>
		/// Gets the source text, written as it is.
		/// </summary>
		public string Value
		{
			get { return value; }
		}
	}
}
