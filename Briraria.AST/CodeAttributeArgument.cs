/*
 * Wraps one attribute argument expression, which is set once in the constructor and only read
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A positional argument of an attribute.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAttributeArgument : CodeObjectBase
	{
		private CodeExpression value;

		/// <summary>
		/// Named arguments pass their value through here in their base call.
		/// </summary>
		public CodeAttributeArgument(CodeExpression value)
		{
			this.value = value;
		}

		public CodeExpression Value
		{
			get { return value; }
		}
	}
}
