/*
 * Wraps one block as an unsafe statement. The single constructor stores the block through the
 * Block property, which stays writable so the block can be replaced later.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeUnsafeStatement
	/// Statement form of unsafe, wrapping a block.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeUnsafeStatement : CodeEmbeddedStatement
	{
		private CodeBlockStatement block;
		public CodeUnsafeStatement( CodeBlockStatement Block)
		{
			this.Block = Block;
		}
		
		public CodeBlockStatement Block
		{
			get 
			{
				return block;
			}
			set 
			{
				block = value;
			}
		}

	}
}
