using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	///<summary>
	///  <para>Represents a collection of <see cref='CodeNamespace'/>
	///     objects.</para>
	///</summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeNamespaceCollection : CollectionBase {

		///<overload>
		///  <para>Initializes a new instance of the <see cref='CodeNamespaceCollection'/>
		///     class.</para>
		///</overload>
		public CodeNamespaceCollection() : base() {
		}

		/// <summary>
		/// Both copy constructors append item by item through Add. A null argument throws
		/// NullReferenceException from AddRange.
		/// </summary>
		public CodeNamespaceCollection(CodeNamespace[] value) {
			AddRange(value);
		}

		public CodeNamespaceCollection(CodeNamespaceCollection value) {
			AddRange(value);
		}

		///<summary>
		///  <para>Gets or sets the <see cref='CodeNamespace'/>
		///     at the specified index.</para>
		///</summary>
		public CodeNamespace this[int index]  {
			get {
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return ((CodeNamespace)(base.List[index]));
			}
			set {
				base.List[index] = value;
			}
		}

		///<summary>
		///  <para>Adds the specified
		///     object to the end of the <see cref='CodeNamespaceCollection'/>.</para>
		///</summary>
		public int Add(CodeNamespace value) {
			// This returns the new item's index, which equals Count before the call. Duplicates
			// are kept, but CollectionBase validation rejects null.
			return base.List.Add(value);
		}

		///<summary>
		///  <para>Copies the elements of an array to the end of the <see cref='CodeNamespaceCollection'/>.</para>
		///</summary>
		public void AddRange(CodeNamespace[] value) {
			// Items are added one at a time, so if one fails partway, the items before it stay in
			// the collection.
			for (int i = 0; ((i) < (value.Length)); i = ((i) + (1))) {
				Add(value[i]);
			}
		}

		///<summary>
		///  <para>Copies the contents of another <see cref='CodeNamespaceCollection'/> to the end of the collection.</para>
		///</summary>
		public void AddRange(CodeNamespaceCollection value) {
			// Passing this same collection fails, because adding while enumerating invalidates the
			// enumerator.
			foreach (CodeNamespace item in value) {
				Add(item);
			}
		}

		///<summary>
		///  <para>Gets a value indicating whether the
		///     <see cref='CodeNamespaceCollection'/> contains the specified <see cref='CodeNamespace'/>.</para>
		///</summary>
		public bool Contains(CodeNamespace value) {
			// Contains, IndexOf and Remove compare items with Equals through the underlying list.
			// When there are duplicates, IndexOf and Remove act on the first match.
			return base.List.Contains(value);
		}

		///<summary>
		///  <para>Copies the <see cref='CodeNamespaceCollection'/> values
		///     to a one-dimensional <see cref='System.Array'/> instance at the
		///     specified index.</para>
		///</summary>
		public void CopyTo(CodeNamespace[] array, int index) {
			((ICollection)(this)).CopyTo(array, index);
		}

		///<summary>
		///  <para>Gets the index
		///     in the collection of the specified <see cref='CodeNamespace'/>, if it
		///     exists in the collection.</para>
		///</summary>
		public int IndexOf(CodeNamespace value) {
			return base.List.IndexOf(value);
		}

		///<summary>
		///  <para>Inserts the
		///     specified <see cref='CodeNamespace'/> into the <see cref='CodeNamespaceCollection'/> at the specified index.</para>
		///</summary>
		public void Insert(int index, CodeNamespace value) {
			base.List.Insert(index, value);
		}

		///<summary>
		///  <para>Removes a specific <see cref='CodeNamespace'/>
		///     from the <see cref='CodeNamespaceCollection'/>.</para>
		///</summary>
		public void Remove(CodeNamespace value) {
			// A missing item throws ArgumentException instead of being ignored, and only the first
			// equal item is removed.
			int pos = IndexOf(value);
			if (pos < 0) {
				throw new ArgumentException("The specified object is not found in the collection");
			}
			RemoveAt(pos);
		}
	}
}
