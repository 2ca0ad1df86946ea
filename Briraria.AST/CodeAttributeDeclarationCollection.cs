using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A list of attributes.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAttributeDeclarationCollection : CollectionBase
	{
		/// <summary>
		/// Gets or sets the item at the given index.
		/// </summary>
		public CodeAttributeDeclaration this[int index]
		{
			get { return (CodeAttributeDeclaration) List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		/// <param name="value">item to add</param>
		/// <returns>index of the added item</returns>
		public int Add(CodeAttributeDeclaration value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Adds the items of another collection, in order.
		/// </summary>
		/// <param name="value">collection whose items to add</param>
		public void AddRange(CodeAttributeDeclarationCollection value)
		{
			// The count is read once, so the collection itself can be passed.
			int count = value.Count;
			for (int i = 0; i < count; i++)
				Add(value[i]);
		}
	}
}
