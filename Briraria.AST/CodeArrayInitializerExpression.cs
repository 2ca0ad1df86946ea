using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An array initializer: { items }, with an optional trailing comma.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeArrayInitializerExpression : CodeExpression
	{
		/// <summary>
		/// The items; nested initializers are items too.
		/// </summary>
		public CodeExpressionCollection ExpressionCollection;
		/// <summary>
		/// Whether the source ended the list with a comma.
		/// </summary>
		public bool comma;

		public CodeArrayInitializerExpression(CodeExpressionCollection ExpressionCollection, bool comma)
		{
			this.ExpressionCollection = ExpressionCollection;
			this.comma = comma;
		}
	}
}
