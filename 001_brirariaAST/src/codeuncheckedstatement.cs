using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Statement form of unchecked, which wraps a whole block instead of one expression.
	/// </summary>
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeUnCheckedStatement : CodeEmbeddedStatement
	{
        private CodeBlockStatement block;
		
		/// <summary>
		/// The block is required at construction; there is no parameterless constructor.
		/// </summary>
		public CodeUnCheckedStatement(CodeBlockStatement Block)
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
