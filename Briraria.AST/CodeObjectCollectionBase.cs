using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the node collections that are themselves nodes of the tree.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public abstract class CodeObjectCollectionBase : CollectionBase, CodeObject
	{
		private CodeObject parent;

		/// <summary>
		/// Gets or sets the node that holds this collection.
		/// </summary>
		public CodeObject Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// A collection has no location of its own: always CodeLinePragma.Undefined.
		/// </summary>
		public virtual CodeLinePragma SourceLocation
		{
			get { return CodeLinePragma.Undefined; }
		}
	}
}
