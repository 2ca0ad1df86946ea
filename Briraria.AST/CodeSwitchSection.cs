namespace Briraria.AST
{
	/// <summary>
	/// CodeSwitchSectionCollection
	/// Represents a list of switch sections
	/// </summary>
	public partial class CodeSwitchSectionCollection : System.Collections.CollectionBase 
	{
		/// <summary>
		/// Add
		/// </summary>
		public void Add(CodeSwitchSection switchsection)
		{
			// There are no checks, so null and duplicate sections are accepted.
			List.Add(switchsection);
		}
		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(int index) 
		{
			// An index outside the range is ignored without an exception.
			if (index > Count - 1 || index < 0) 
			{
				
			}
			else
			{
				List.RemoveAt(index);
			}
		}
	}

	/// <summary>
	/// CodeSwitchSection
	/// Pairs one set of case labels with the statements they share. Both are null until assigned.
	/// </summary>
	public partial class CodeSwitchSection: CodeObjectBase
	{
		/// <summary>
		/// Several labels can share one body of statements; the collection holds the labels and the
		/// statements.
		/// </summary>
		private CodeSwitchLabelCollection labels;
		private CodeStatementCollection statementCollection;
		/// <summary>
		/// CodeSwitchSection
		/// </summary>
		public CodeSwitchSection()
		{
			labels=null;
			statementCollection=null;
		}
		/// <summary>
		/// CodeSwitchSection
		/// </summary>
		public CodeSwitchSection(CodeSwitchLabelCollection labels,CodeStatementCollection StatementCollection)
		{
			this.labels = labels;
			// Stored as given; the body may be null.
			statementCollection = StatementCollection;
		}
		/// <summary>
		/// Labels
		/// </summary>
		public CodeSwitchLabelCollection Labels
		{
			get {return labels;}
			set {labels=value;}
		}
		/// <summary>
		/// StatementCollection
		/// </summary>
		public CodeStatementCollection StatementCollection
		{
			get {return statementCollection;}
			set {statementCollection=value;}
		}
	}

	/// <summary>
	/// CodeSwitchLabelCollection
	/// Represents a list of switch labels
	/// </summary>
	public partial class CodeSwitchLabelCollection : System.Collections.CollectionBase 
	{
		/// <summary>
		/// Add
		/// </summary>
		public void Add(CodeSwitchLabel label)
		{
			// There are no checks, so null and duplicate labels are accepted.
			List.Add(label);
		}

		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(int index) 
		{
			// An index outside the range is ignored without an exception.
			if (index > Count - 1 || index < 0) 
			{
				
			}
			else
			{
				List.RemoveAt(index);
			}
		}
	}

	/// <summary>
	/// CodeSwitchLabel
	/// </summary>
	public partial class CodeSwitchLabel
	{
		public CodeExpression Expression;
		/// <summary>
		/// CodeSwitchLabel
		/// </summary>
		public CodeSwitchLabel()
		{
			// A label whose Expression is null is the form without an expression.
			Expression = null;
		}

		/// <summary>
		/// CodeSwitchLabel
		/// </summary>
		public CodeSwitchLabel(CodeExpression Expression)
		{
			this.Expression = Expression;
		}
	}
}
