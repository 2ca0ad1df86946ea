using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeLabeledStatement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeLabeledStatement : CodeStatement
	{
		/// <summary>
		/// Label name, and the statement that follows it; either may be null after the
		/// parameterless constructor.
		/// </summary>
		private string label;
		private CodeStatement statement;
		
		/// <summary>
		/// Initializes a new instance of CodeLabeledStatement.
		/// </summary>
		public CodeLabeledStatement() : base() { }

		/// <summary>
		/// Initializes a new instance of CodeLabeledStatement.
		/// </summary>
		/// <param name="label"></param>
		public CodeLabeledStatement(string label) : base()
		{
			// Only the label is set here; Statement stays null until it is assigned.
			this.label = label;
		}

		/// <summary>
		/// Initializes a new instance of CodeLabeledStatement.
		/// </summary>
		/// <param name="label"></param>
		/// <param name="statement"></param>
		public CodeLabeledStatement(string label, CodeStatement statement) : base() { 
			this.label = label;
			// A labeled statement contains its target statement, so nesting is possible.
			this.statement = statement;
		}

		/// <summary>
		/// Gets or sets the label for this statement.
		/// </summary>
		public string Label 
		{
			get { return label; }
			set { label = value; }
		}

		/// <summary>
		/// Gets or sets the statement that follows the label.
		/// </summary>
		public CodeStatement Statement 
		{ 
			get { return statement; }
			set { statement = value; }
		}
	}
}
