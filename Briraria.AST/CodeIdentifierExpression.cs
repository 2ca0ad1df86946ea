/*
 * Expression node carrying one identifier as a string, readable and replaceable through a
 * property. The parameterless constructor leaves it null, and the text is never checked.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable]
	public class CodeIdentifierExpression :CodeExpression
	{
		private string _Identifier = null;
		public string Identifier
		{
			get{return _Identifier;}
			set{_Identifier = value;}
		}
		public CodeIdentifierExpression(){}
		public CodeIdentifierExpression(string Identifier) {  _Identifier = Identifier; }
	}
}
