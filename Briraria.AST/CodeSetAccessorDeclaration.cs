using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// class CodeSetAccessorDeclaration
	/// Represents a declaration for a property set accessor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeSetAccessorDeclaration : CodeAccessorDeclaration
	{
		/// <summary>
		/// Marker subclass that tells a set accessor apart from the other accessor kinds.
		/// </summary>
		public CodeSetAccessorDeclaration() : base() {}
	}
}
