using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a "switch .. case" statement.
	/// </summary>
	/// 
	[ Serializable,ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class CodeSwitchStatement : CodeSelectionStatement
	{
		private CodeExpression condition;
		private CodeSwitchSectionCollection block;
		
		/// <summary>
		/// Create New Instance of CodeSwitchStatement
		/// </summary>
		public CodeSwitchStatement()
		{
			// Both start null here, and nothing creates an empty section collection on demand, so
			// Block must be set before sections are read.
			condition = null;
			block = null;
		}
		
		/// <summary>
		/// Create New Instance of CodeSwitchStatement
		/// </summary>
		public CodeSwitchStatement(CodeExpression condition,CodeSwitchSectionCollection block)
		{
			// Both arguments are stored without null checks.
			this.condition = condition;
			this.block = block;
		}


		/// <summary>
		/// Gets or sets a condition to be evaluated.
		/// </summary>
		public CodeExpression Condition{
			get{ return condition;}
			set {condition = value;}
		}
		
		/// <summary>
		/// Gets or sets a switch section collection.
		/// </summary>
		public CodeSwitchSectionCollection Block{
			get{return block;}
			set{ block = value;}
		}
	}
}
