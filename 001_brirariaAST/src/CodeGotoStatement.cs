using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeGotoStatement : CodeJumpStatement
	{
		/// <summary>
		/// 0 is set by the label constructor, 1 by the expression constructor and 2 by the
		/// parameterless one.
		/// </summary>
		private int type;
		private string label= null;
        private CodeExpression _Expression = null;
		/// <summary>
		/// Only the field that matches Type is set; the other stays null.
		/// </summary>
		public CodeGotoStatement(string Label) { type = 0; label = Label; }
        public CodeGotoStatement(CodeExpression Expression) { type=1; _Expression=Expression; }
        public CodeGotoStatement() { type=2; }
		/// <summary>
		/// Read-only, so the kind is fixed by the constructor that was used.
		/// </summary>
		public int Type{get{return type;}}
		public string Label{get{return label;}}
        public CodeExpression Expression{get {return _Expression;}}
	}
}
