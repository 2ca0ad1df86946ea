/*
 * Holds an if statement as a condition plus two statement lists, one for when the condition holds
 * and one for when it does not.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An if statement with statement lists for each branch.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeConditionStatement : CodeStatement
	{
		private CodeExpression condition;
		/// <summary>
		/// Both lists start empty and have no setter, so an if without else leaves FalseStatements
		/// with zero items, not null.
		/// </summary>
		private CodeStatementCollection trueStatements = new CodeStatementCollection();
		private CodeStatementCollection falseStatements = new CodeStatementCollection();

		public CodeExpression Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public CodeStatementCollection TrueStatements
		{
			get { return trueStatements; }
		}

		public CodeStatementCollection FalseStatements
		{
			get { return falseStatements; }
		}
	}
}
