using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The arguments of an attribute.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAttributeArgumentCollection : CollectionBase
	{
		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		/// <param name="value">item to add</param>
		/// <returns>index of the added item</returns>
		public int Add(CodeAttributeArgument value)
		{
			return List.Add(value);
		}
	}
}
