/*
 * Lets a comment stand in a statement list by wrapping one CodeComment, fixed at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A statement made of a comment.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCommentStatement : CodeStatement
	{
		private CodeComment comment;

		/// <summary>
		/// Line and documentation comments both fit here and are told apart by the comment's
		/// DocComment flag.
		/// </summary>
		public CodeCommentStatement(CodeComment comment)
		{
			this.comment = comment;
		}

		public CodeComment Comment
		{
			get { return comment; }
		}
	}
}
