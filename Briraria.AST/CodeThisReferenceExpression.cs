using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{	
	/// <summary>
	/// Represents a "this" refering expression.
	/// </summary>
	[Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class CodeThisReferenceExpression : CodeExpression{	
		/// <summary>
		/// Create New Instance of CodeThisReferenceExpression
		/// </summary>
		public CodeThisReferenceExpression(){
		}
	}
}
