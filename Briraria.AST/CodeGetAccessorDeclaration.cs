using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeGetAccessorDeclaration
	/// Holds no members of its own; only the type sets it apart from other accessors.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeGetAccessorDeclaration : CodeAccessorDeclaration
	{
		/// <summary>
		/// Marker subclass that tells a get accessor apart from the other accessor kinds.
		/// </summary>
		public CodeGetAccessorDeclaration() : base() {}
	}
}
