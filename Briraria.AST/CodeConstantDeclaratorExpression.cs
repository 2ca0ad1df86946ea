/*
 * Expression node wrapping one inner expression, given at construction and kept in a public field
 * that can be replaced.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeConstantDeclaratorExpression :CodeExpression
	{
        public CodeExpression Expression;
		public CodeConstantDeclaratorExpression(CodeExpression e) { Expression = e; }
	}
}
