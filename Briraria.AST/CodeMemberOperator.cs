/*
 * Models an operator declaration as a snippet member with a declarator and a statement body. The
 * constructor starts the body as an empty collection.
 */
namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an operator declaration.</para>
	/// </summary>
	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public partial class CodeMemberOperator : CodeSnippetTypeMember {

		private CodeStatementCollection _Statements;

		public CodeOperatorDeclaratorExpression OperatorDeclaration;

		public CodeStatementCollection Statements {
			get { return (_Statements); }
			// The setter accepts null, and after that Statements returns null.
			set { _Statements = value; }
		}

		public CodeMemberOperator ()
		{
			_Statements = new CodeStatementCollection ();	
		}

		/// <summary>
		/// The copy gets its own statement collection holding the same statements, while
		/// OperatorDeclaration stays shared.
		/// </summary>
		protected override Object DeepCopy (Object o)
		{
			base.DeepCopy (o);
			CodeMemberOperator cmo = (CodeMemberOperator) o;
			if (_Statements != null) {
				cmo.Statements = new CodeStatementCollection ();
				cmo.Statements.AddRange (_Statements);
			}
			return o;
		}
	}
}
