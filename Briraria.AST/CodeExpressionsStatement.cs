/*
 * Embedded statement node wrapping a single expression. The expression stays null until it is
 * given through the constructor or the property.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeExpressionsStatement : CodeEmbeddedStatement
	{
		private CodeExpression _Expression = null;
		
		public CodeExpressionsStatement(){}
		public CodeExpressionsStatement(CodeExpression Expression)
		{
			_Expression = Expression;
		}

		public CodeExpression Expression
		{
			get{return _Expression;}
			set{_Expression = value;}
		}
	}
}
