/*
 * Models typeof(T) by holding one type reference, fixed at construction since Type has no setter.
 * A null reference is stored as given.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// typeof(Type).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeTypeOfExpression : CodeExpression
	{
		private CodeTypeReference type;

		public CodeTypeOfExpression(CodeTypeReference type)
		{
			this.type = type;
		}

		public CodeTypeReference Type
		{
			get { return type; }
		}
	}
}
