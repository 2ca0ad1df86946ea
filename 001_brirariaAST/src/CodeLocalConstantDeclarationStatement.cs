using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeLocalConstantDeclarationStatement : CodeDeclarationStatement {
		/// <summary>
		/// This constructor leaves Declaration and LocalType null, so code reading the node must
		/// allow for either being unset.
		/// </summary>
		public CodeLocalConstantDeclarationStatement() : base() { }
		public CodeLocalConstantDeclarationStatement(CodeLocalVariableTypeExpression LocalType, CodeConstantDeclaratorExpression Declaration) {
			this.LocalType = LocalType;
			this.Declaration = Declaration;
		}

		public CodeConstantDeclaratorExpression Declaration;
		public CodeLocalVariableTypeExpression LocalType;
	}
}
