using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeIfStatement : CodeSelectionStatement
	{
		private CodeExpression condition= null;
		private CodeEmbeddedStatement trueStatements= null;
		private CodeEmbeddedStatement falseStatements= null;

		public CodeIfStatement() 
		{
			condition = null;
			trueStatements = null;
			falseStatements = null;
		}

		/// <summary>
		/// FalseStatements stays null with this overload.
		/// </summary>
		public CodeIfStatement(CodeExpression condition,
			CodeEmbeddedStatement trueStatements) 
		{
			this.condition = condition;
			this.trueStatements = trueStatements;
			this.falseStatements = null;
		}

		/// <summary>
		/// Each part is stored as given, and null is not rejected.
		/// </summary>
		public CodeIfStatement(CodeExpression condition,
			CodeEmbeddedStatement trueStatements,
			CodeEmbeddedStatement falseStatements) 
		{
			this.condition = condition;
			this.trueStatements = trueStatements;
			this.falseStatements = falseStatements;
		}

		public CodeExpression Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		/// <summary>
		/// Null when the node was built without this branch.
		/// </summary>
		public CodeEmbeddedStatement FalseStatements
		{
			get { return falseStatements; }
			set { falseStatements = value; }
		}

		public CodeEmbeddedStatement TrueStatements
		{
			get { return trueStatements; }
			set { trueStatements = value; }
		}
	}
}
