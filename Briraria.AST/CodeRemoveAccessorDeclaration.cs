using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeRemoveAccessorDeclaration
	/// Represents a declaration for a event remove accessor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeRemoveAccessorDeclaration : CodeAccessorDeclaration
	{
		/// <summary>
		/// Marker subclass that tells a remove accessor apart from the other accessor kinds.
		/// </summary>
		public CodeRemoveAccessorDeclaration() : base() {}
	}
}
