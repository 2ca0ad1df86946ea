using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Represents a declaration for a event remove accessor.
	/// </summary>
	/// 
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]

	public class CodeRemoveAccessorDeclaration : CodeAccessorDeclaration
	{
		/// <summary>
		/// Create New Instance of CodeRemoveAccessorDeclaration
		/// </summary>
		public CodeRemoveAccessorDeclaration()
		{
		}
	}
}
