using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeUnCheckedStatement
	/// Statement form of unchecked, which wraps a whole block instead of one expression.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeUnCheckedStatement : CodeEmbeddedStatement
	{
		/// <summary>
		/// The unchecked block; it is assigned through the property.
		/// </summary>
		private CodeBlockStatement block;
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
