using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A compile unit given as literal source text.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeSnippetCompileUnit : CodeCompileUnit
	{
		private string _Value;

		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
	}
}
