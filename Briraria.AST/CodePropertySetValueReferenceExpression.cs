using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a <b>value</b> argument expression used in property "set" methods.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	
	public class CodePropertySetValueReferenceExpression : CodeExpression
	{
		/// <summary>
		/// Create New Instance of CodePropertySetValueReferenceExpression
		/// </summary>
		public CodePropertySetValueReferenceExpression()
		{
		}
	}
}
