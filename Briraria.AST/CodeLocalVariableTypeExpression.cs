/*
 * Expression node that pairs a type expression with an Additions string. The only constructor
 * stores both unchanged, so every instance is built with explicit values, which may be null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeLocalVariableTypeExpression
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeLocalVariableTypeExpression : CodeExpression 
	{
		public CodeExpression Expression;
		public string Additions;

		/// <summary>
		/// CodeLocalVariableTypeExpression
		/// </summary>
		public CodeLocalVariableTypeExpression(CodeExpression Expression, string Additions) 
		{
			this.Expression = Expression;
			this.Additions = Additions;
		}
	}
}
