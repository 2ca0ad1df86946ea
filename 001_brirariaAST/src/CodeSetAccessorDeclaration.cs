using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a declaration for a property set accessor.
	/// </summary>
	/// 
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeSetAccessorDeclaration : CodeAccessorDeclaration
	{
		/// <summary>
		/// Create New Instance of CodeSetAccessorDeclaration
		/// </summary>
		public CodeSetAccessorDeclaration()
		{
		}
	}
}
