/*
 * Models a for loop as separate init, test and increment parts plus a body list, with init and
 * increment each a single statement rather than a list.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A for loop with statement lists (init; test; increment).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeIterationStatement : CodeStatement
	{
		private CodeStatement initStatement;
		private CodeExpression testExpression;
		private CodeStatement incrementStatement;
		/// <summary>
		/// The body list starts empty and has no setter, so the body is built by adding to it.
		/// </summary>
		private CodeStatementCollection statements = new CodeStatementCollection();

		public CodeStatement InitStatement
		{
			get { return initStatement; }
			set { initStatement = value; }
		}

		public CodeExpression TestExpression
		{
			get { return testExpression; }
			set { testExpression = value; }
		}

		public CodeStatement IncrementStatement
		{
			get { return incrementStatement; }
			set { incrementStatement = value; }
		}

		public CodeStatementCollection Statements
		{
			get { return statements; }
		}
	}
}
