using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeLockStatement : CodeEmbeddedStatement {
		/// <summary>
		/// This is the only constructor, so both the lock target and the guarded statement are
		/// stored as given, null included.
		/// </summary>
		public CodeLockStatement(CodeExpression Expression, CodeEmbeddedStatement Statement) {
			this.Expression = Expression;
			this.Statement = Statement;
		}

		public CodeExpression Expression;
		public CodeEmbeddedStatement Statement;
	}
}
