using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the expressions.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeExpression : CodeObjectBase
	{
		/// <summary>
		/// Initializes a new instance of CodeExpression.
		/// </summary>
		public CodeExpression() {}
	}
}
