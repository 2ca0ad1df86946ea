using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An expression given as literal source text.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeSnippetExpression : CodeExpression
	{
		private string _Value;

		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
	}
}
