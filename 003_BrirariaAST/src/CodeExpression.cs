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

		/// <summary>
		/// Initializes a new instance of CodeExpression at the given location.
		/// </summary>
		/// <param name="location">location in source code</param>
		public CodeExpression(CodeLinePragma location) : base(location) {}
	}
}
