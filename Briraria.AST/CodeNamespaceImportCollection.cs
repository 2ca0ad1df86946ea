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
