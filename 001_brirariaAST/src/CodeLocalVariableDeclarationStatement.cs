using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeLocalVariableDeclarationStatement : CodeDeclarationStatement {
		public CodeLocalVariableDeclarationStatement() : base() { }
		public CodeLocalVariableDeclarationStatement(CodeLocalVariableTypeExpression LocalType, CodeExpressionCollection Declarations) {
			this.LocalType = LocalType;
			this.Declarations = Declarations;
		}

		/// <summary>
		/// This is the same as the two-argument form but also keeps the rank text. The other
		/// constructors leave RankSpecifiers null.
		/// </summary>
		public CodeLocalVariableDeclarationStatement(CodeLocalVariableTypeExpression LocalType, string RankSpecifiers, CodeExpressionCollection Declarations) {
			this.LocalType = LocalType;
			this.RankSpecifiers = RankSpecifiers;
			this.Declarations = Declarations;
		}

		/// <summary>
		/// Declarations is typed only as CodeExpression, so nothing here limits which kinds of
		/// expressions it holds.
		/// </summary>
		public CodeExpressionCollection Declarations;
		public CodeLocalVariableTypeExpression LocalType;
		public string RankSpecifiers;
	}
}
