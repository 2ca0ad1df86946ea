using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A compile unit given as literal source text, known only to the announcer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeSnippetCompileUnit : CodeCompileUnit
	{
	}
}
