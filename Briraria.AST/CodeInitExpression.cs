/*
 * Expression node binding a name to an expression. Its only constructor takes both, and either may
 * be null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeInitExpression : CodeExpression
	{
		public string Identifier= null;
        public CodeExpression Expression= null;
        public CodeInitExpression(string Identifier, CodeExpression e) { this.Identifier= Identifier; Expression= e;}
	}
}
