using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <include file='doc\CodeWhileStatement.uex' path='docs/doc[@for="CodeWhileStatement"]/*' />
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeWhileStatement : CodeIterationsStatement
	{
		/// <summary>
		/// The loop body, run while TestExpression holds.
		/// </summary>
		private CodeEmbeddedStatement _Statement;
		
		/// <summary>
		/// The loop condition, tested before each pass of the body.
		/// </summary>
		private CodeExpression _TestExpression;
		
		
		/// <include file='doc\CodeCheckedStatement.uex' path='docs/doc[@for="CodeWhileStatement.CodeWhileStatement"]/*' />
		public CodeWhileStatement()
		{
		}

		/// <include file='doc\CodeCheckedStatement.uex' path='docs/doc[@for="CodeWhileStatement.CodeWhileStatement1"]/*' />
		public CodeWhileStatement(CodeExpression TestExpression, CodeEmbeddedStatement Statement)
		{
			// Both values are stored through the properties; neither is checked for null.
			this.TestExpression = TestExpression;
			this.Statement = Statement;
		}

		/// <include file='doc\CodeCheckedStatement.uex' path='docs/doc[@for="CodeWhileStatement.Statement"]/*' />
		public CodeEmbeddedStatement Statement
		{
			get
			{
				return _Statement;
			}
			set
			{
				_Statement = value;
			}
		}

		/// <include file='doc\CodeCheckedStatement.uex' path='docs/doc[@for="CodeWhileStatement.TestExpression"]/*' />
		public CodeExpression TestExpression
		{
			get
			{
				return _TestExpression;
			}
			set
			{
				_TestExpression = value;
			}
		}
	}
}
