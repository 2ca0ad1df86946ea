using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// selection-statement:
	///    if ( boolean-expression ) embedded-statement
	///    if ( boolean-expression ) embedded-statement else embedded- statement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeIfStatement : CodeSelectionStatement 
	{
		/// <summary>
		/// Any of these three fields may be null; the constructors without arguments leave all
		/// three unset.
		/// </summary>
		private CodeExpression condition;
		private CodeEmbeddedStatement trueStatements;
		private CodeEmbeddedStatement falseStatements;
		
		/// <summary>
		/// Initializes CodeIfStatement with no statements.
		/// </summary>
		public CodeIfStatement()
		{
			// Nulls are assigned explicitly; these are also the default values of reference
			// fields.
			condition = null;
			trueStatements = null;
			falseStatements = null;
		}
		
		
		/// <summary>
		/// Initializes CodeIfStatement with no statements and specified location in source code.
		/// </summary>
		/// <param name="sourceLocation">source code location</param>
		public CodeIfStatement(CodeLinePragma sourceLocation) : base(sourceLocation) 
		{
			// Only the source location passes to the base class; the statement parts start empty.
			condition = null;
			trueStatements = null;
			falseStatements = null;
		}

		/// <summary>
		/// Initializes CodeIfStatement with the specified statements.
		/// </summary>
		/// <param name="condition">condition expression</param>
		/// <param name="trueStatements">statmenet thats executed when the condition is true</param>
		public CodeIfStatement(CodeExpression condition, CodeEmbeddedStatement trueStatements) 
		{
			this.condition = condition;
			this.trueStatements = trueStatements;
			// This form has no else branch, so FalseStatements stays null. Consumers must check
			// for null before emitting an else.
			falseStatements = null;
		}

		/// <summary>
		/// Initializes CodeIfStatement with the specified statements and line pragma.
		/// </summary>
		/// <param name="condition">condition expression</param>
		/// <param name="trueStatements">statmenet thats executed when the condition is true</param>
		/// <param name="sourceLocation">source location</param>
		public CodeIfStatement(CodeExpression condition, CodeEmbeddedStatement trueStatements, CodeLinePragma sourceLocation) : base(sourceLocation) 
		{
			this.condition = condition;
			this.trueStatements = trueStatements;
			// The same as the two-argument form, with a source location recorded in the base
			// class.
			falseStatements = null;
		}

		/// <summary>
		/// Initializes CodeIfStatement with the specified statements.
		/// </summary>
		/// <param name="condition">Condition expression</param>
		/// <param name="trueStatements">Statmenet thats executed when the condition is true</param>
		/// <param name="falseStatements">Statement thats executed when the condition is false</param>
		public CodeIfStatement(CodeExpression condition, CodeEmbeddedStatement trueStatements, CodeEmbeddedStatement falseStatements) 
		{
			this.condition = condition;
			this.trueStatements = trueStatements;
			// Form with an else branch; falseStatements may still be passed as null.
			this.falseStatements = falseStatements;
		}

		/// <summary>
		/// Initializes CodeIfStatement with the specified statements and line pragma.
		/// </summary>
		/// <param name="condition">Condition expression</param>
		/// <param name="trueStatements">Statement that is executed when the condition is true</param>
		/// <param name="falseStatements">Statement that is exceuted when the condition is false</param>
		/// <param name="sourceLocation">Source location of the statement</param>
		public CodeIfStatement(CodeExpression condition, CodeEmbeddedStatement trueStatements, CodeEmbeddedStatement falseStatements, CodeLinePragma sourceLocation) : base(sourceLocation) 
		{
			// The full form, which records condition, both branches and the source location.
			this.condition = condition;
			this.trueStatements = trueStatements;
			this.falseStatements = falseStatements;
		}

		/// <summary>
		/// Gets or sets the condition expression in this if conditional statement.
		/// </summary>
		public CodeExpression Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		/// <summary>
		/// Gets or sets the statement executed when condition is false.
		/// </summary>
		public CodeEmbeddedStatement FalseStatements
		{
			// Setting this to null removes the else branch.
			get { return falseStatements; }
			set { falseStatements = value; }
		}

		/// <summary>
		/// Gets or sets the statement executed when condition is true.
		/// </summary>
		public CodeEmbeddedStatement TrueStatements
		{
			get { return trueStatements; }
			set { trueStatements = value; }
		}

	}
}
