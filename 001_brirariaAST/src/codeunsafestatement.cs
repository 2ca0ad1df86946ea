using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Statement form of unsafe, wrapping a block.
	/// </summary>
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeUnsafeStatement : CodeEmbeddedStatement
	{
        private CodeBlockStatement block;
		
		/// <summary>
		/// Sets the block through the property, which does no checking, so null is accepted.
		/// </summary>
		public CodeUnsafeStatement(CodeBlockStatement Block)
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
