namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an operator declaration.</para>
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberOperator : CodeSnippetTypeMember {

		public CodeOperatorDeclaratorExpression OperatorDeclaration;
		private CodeStatementCollection _Statements;
		
		public CodeStatementCollection Statements {
			get {
				return _Statements;
			}
		}
	

		public CodeMemberOperator() : base()
		{
			// The collection is created up front and has no setter, so Statements is never null
			// and callers fill it in place.
			_Statements = new CodeStatementCollection();
		}
	}
}
