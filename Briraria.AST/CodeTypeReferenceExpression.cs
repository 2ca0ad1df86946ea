using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A type used as an expression, e.g. the target of a static member access.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeTypeReferenceExpression : CodeExpression
	{
		private CodeTypeReference type;

		public CodeTypeReferenceExpression(CodeTypeReference type)
		{
			this.type = type;
		}

		public CodeTypeReference Type
		{
			get { return type; }
		}
	}
}
