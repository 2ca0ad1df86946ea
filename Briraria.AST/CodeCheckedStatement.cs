/*
 * Holds the block of a checked statement, and the block can be replaced later through the setter.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A checked block.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCheckedStatement : CodeEmbeddedStatement
	{
		private CodeBlockStatement block;

		public CodeCheckedStatement(CodeBlockStatement Block)
		{
			// Goes through the property setter, which stores the block as it is.
			this.Block = Block;
		}

		public CodeBlockStatement Block
		{
			get { return block; }
			set { block = value; }
		}
	}
}
