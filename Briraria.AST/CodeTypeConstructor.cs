using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a class constructor
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	
	public class CodeTypeConstructor : CodeMemberMethod{
		/// <summary>
		/// Create New Instance of CodeTypeConstructor
		/// </summary>
		public CodeTypeConstructor(){
		}
	}
}
