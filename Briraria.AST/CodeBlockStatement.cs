using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A block of statements in braces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeBlockStatement : CodeEmbeddedStatement
	{
		/// <summary>
		/// Created empty, so statements can be added at once.
		/// </summary>
		private CodeStatementCollection block = new CodeStatementCollection();

		/// <summary>
		/// Initializes an empty block.
		/// </summary>
		public CodeBlockStatement() {}

		/// <summary>
		/// Initializes a block holding the given statements.
		/// </summary>
		/// <param name="Block">statements of the block</param>
		public CodeBlockStatement(CodeStatementCollection Block)
		{
			this.Block = Block;
		}

		/// <summary>
		/// Gets or sets the statements of the block.
		/// </summary>
		public CodeStatementCollection Block
		{
			get { return block; }
			set { block = value; }
		}
	}
}
