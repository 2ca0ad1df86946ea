using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The using directives of a compile unit or namespace.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeNamespaceImportCollection : CollectionBase
	{
		/// <summary>
		/// Gets or sets the item at the given index.
		/// </summary>
		public CodeNamespaceImport this[int index]
		{
			get { return (CodeNamespaceImport) List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		/// <param name="value">item to add</param>
		/// <returns>index of the added item</returns>
		public int Add(CodeNamespaceImport value)
		{
			return List.Add(value);
		}
	}
}
