using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A list of comments.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCommentStatementCollection : CollectionBase
	{
		/// <summary>
		/// Gets the item at the given index.
		/// </summary>
		public CodeCommentStatement this[int index]
		{
			get { return (CodeCommentStatement) List[index]; }
		}

		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		/// <param name="value">item to add</param>
		/// <returns>index of the added item</returns>
		public int Add(CodeCommentStatement value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Adds the items of another collection, in order.
		/// </summary>
		/// <param name="value">collection whose items to add</param>
		public void AddRange(CodeCommentStatementCollection value)
		{
			// The count is read once, so the collection itself can be passed.
			int count = value.Count;
			for (int i = 0; i < count; i++)
				Add(value[i]);
		}
	}
}
