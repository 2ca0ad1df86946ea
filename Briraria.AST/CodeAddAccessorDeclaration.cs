using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The add accessor of an event.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAddAccessorDeclaration : CodeAccessorDeclaration
	{
		public CodeAddAccessorDeclaration() {}
	}
}
