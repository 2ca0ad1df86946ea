using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeSwitchStatemnet
	/// Represents a "switch .. case" statement.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeSwitchStatement : CodeSelectionStatement 
	{
		private CodeExpression condition;
		private CodeSwitchSectionCollection block;
		
		/// <summary>
		/// CodeSwitchStatemnet
		/// </summary>
	    public CodeSwitchStatement(): base() 
		{
			// Both parts are null until they are set.
			condition=null;
			block=null;
		}
		
		/// <summary>
		/// CodeSwitchStatemnet
		/// </summary>
        public CodeSwitchStatement(CodeExpression condition,CodeSwitchSectionCollection block) : base() 
		{
			this.condition=condition;
			// The sections are stored as the same collection instance, not copied.
			this.block=block;
		}

		/// <summary>
		/// Condition
		/// </summary>
		public CodeExpression Condition
		{
			get {return condition;}
			set {condition=value;}
		}

		/// <summary>
		/// Block
		/// </summary>
		public CodeSwitchSectionCollection Block
		{
			get {return block;}
			set {block=value;}
		}
		}
}
