using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeLocalVariableTypeExpression : CodeExpression {
		/// <summary>
		/// This is the only constructor, so both values are stored at creation; Additions is kept
		/// as plain text.
		/// </summary>
		public CodeLocalVariableTypeExpression(CodeExpression Expression, string Additions) {
			this.Expression = Expression;
			this.Additions = Additions;
		}

		public CodeExpression Expression;
		public string Additions;
	}
}
