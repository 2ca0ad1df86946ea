using System.Collections;
namespace Briraria.AST{
	/// <summary>
	/// Represents a switch section
	/// </summary>
	public class CodeSwitchSectionCollection:CollectionBase{
		/// <summary>
		/// Add a new switch section to this collection
		/// </summary>
		/// <param name="switchsection"></param>
		public void Add(CodeSwitchSection switchsection)
		{
			// CollectionBase validation rejects null with ArgumentNullException.
			List.Add(switchsection);
		}
		
		/// <summary>
		/// Remove a switch section statement by its index.
		/// </summary>
		/// <param name="index"></param>
		public void Remove(int index)
		{
			// An index outside 0 to Count-1 is ignored with no error, whereas the inherited
			// RemoveAt throws for it.
			if (index <= (Count - 1) && index >= 0) {
				List.RemoveAt(index);
			}
		}
	}

	/// <summary>
	/// Pairs one set of case labels with the statements they share. Both are null until assigned.
	/// </summary>
	public class CodeSwitchSection:CodeObject{
		CodeSwitchLabelCollection labels;
		CodeStatementCollection statementCollection;
	
		public CodeSwitchSection()
		{
			labels = null;
			statementCollection = null;
		}
	
		public CodeSwitchSection(CodeSwitchLabelCollection labels,CodeStatementCollection StatementCollection)
		{
			this.labels = labels;
			this.statementCollection = StatementCollection;
		}
	
		public CodeSwitchLabelCollection Labels{
			get{return labels;}
			set{labels = value;}
		}
	
		public CodeStatementCollection StatementCollection{
			get{return statementCollection;}
			set{statementCollection = value;}
		}
	}
	
	/// <summary>
	/// Represents a list of switch labels
	/// </summary>
	public class CodeSwitchLabelCollection:CollectionBase{
		/// <summary>
		/// Add a new switch label to this collection
		/// </summary>
		/// <param name="label"></param>
		public void Add(CodeSwitchLabel label)
		{
			List.Add(label);
		}
	
		/// <summary>
		/// Remove a switch label from this collection by its index.
		/// </summary>
		/// <param name="index"></param>
		public void Remove(int index)
		{
			// Same bounds rule as the section collection: out-of-range indexes do nothing.
			if (index <= (Count - 1) && index >= 0) {
				List.RemoveAt(index);
			}
		}
	}
	
	public class CodeSwitchLabel{
	
		public CodeExpression Expression;
	
		public CodeSwitchLabel(){
			Expression = null;
		}
	
		public CodeSwitchLabel(CodeExpression Expression){
			this.Expression = Expression;
		}
	
	}
}
