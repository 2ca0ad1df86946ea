using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A comment: a line comment, or a documentation comment (///).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeComment : CodeObjectBase
	{
		private string text;
		private bool docComment;

		/// <summary>
		/// Initializes a line comment with the given text.
		/// </summary>
		/// <param name="text">text of the comment</param>
		public CodeComment(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// Gets the text.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets or sets whether this is a documentation comment.
		/// </summary>
		public bool DocComment
		{
			get { return docComment; }
			set { docComment = value; }
		}
	}
}
