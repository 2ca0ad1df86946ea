using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	///<summary>
    ///  <para>Represents a collection of <see cref='CodeObject'/>
    ///     objects.</para>
    ///</summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeObjectCollection : CollectionBase {

		///<overload>
        ///  <para>Initializes a new instance of the <see cref='CodeObjectCollection'/>
        ///     class.</para>
        ///</overload>
		public CodeObjectCollection() : base() {
		}

		/// <summary>
		/// Both copy constructors append through Add, so a null argument throws
		/// NullReferenceException from AddRange.
		/// </summary>
		public CodeObjectCollection(CodeObject[] value) {
			AddRange(value);
		}

		public CodeObjectCollection(CodeObjectCollection value) {
			AddRange(value);
		}

		///<summary>
        ///  <para>Gets or sets the <see cref='CodeObject'/>
        ///     at the specified index.</para>
        ///</summary>
		public CodeObject this[int index]  {
			get {
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return ((CodeObject)(base.List[index]));
			}
			set {
				base.List[index] = value;
			}
		}

		///<summary>
        ///  <para>Adds the specified
        ///     object to the end of the <see cref='CodeObjectCollection'/>.</para>
        ///</summary>
		public int Add(CodeObject value) {
			// This returns the new item's index, equal to Count before the call. Duplicate entries
			// are accepted, but CollectionBase validation rejects null.
			return base.List.Add(value);
		}

		///<summary>
        ///  <para>Copies the elements of an array to the end of the <see cref='CodeObjectCollection'/>.</para>
        ///</summary>
		public void AddRange(CodeObject[] value) {
			// Items are added one at a time, so a failure partway keeps the items already added.
			for (int i = 0; ((i) < (value.Length)); i = ((i) + (1))) {
				Add(value[i]);
			}
		}

		///<summary>
        ///  <para>Copies the contents of another <see cref='CodeObjectCollection'/> to the end of the collection.</para>
        ///</summary>
		public void AddRange(CodeObjectCollection value) {
			// Passing this same collection fails, because adding during enumeration invalidates
			// the enumerator.
			foreach (CodeObject item in value) {
				Add(item);
			}
		}

		///<summary>
        ///  <para>Gets a value indicating whether the
        ///     <see cref='CodeObjectCollection'/> contains the specified <see cref='CodeObject'/>.</para>
        ///</summary>
		public bool Contains(CodeObject value) {
			// Membership, IndexOf and Remove use Equals through the underlying list. With
			// duplicates, the first match is the one found or removed.
			return base.List.Contains(value);
		}

		///<summary>
        ///  <para>Copies the <see cref='CodeObjectCollection'/> values
        ///     to a one-dimensional <see cref='System.Array'/> instance at the
        ///     specified index.</para>
        ///</summary>
		public void CopyTo(CodeObject[] array, int index) {
			((ICollection)(this)).CopyTo(array, index);
		}

		///<summary>
        ///  <para>Gets the index
        ///     in the collection of the specified <see cref='CodeObject'/>, if it
        ///     exists in the collection.</para>
        ///</summary>
		public int IndexOf(CodeObject value) {
			return base.List.IndexOf(value);
		}

		///<summary>
        ///  <para>Inserts the
        ///     specified <see cref='CodeObject'/> into the <see cref='CodeObjectCollection'/> at the specified index.</para>
        ///</summary>
		public void Insert(int index, CodeObject value) {
			base.List.Insert(index, value);
		}

		///<summary>
        ///  <para>Removes a specific <see cref='CodeObject'/>
        ///     from the <see cref='CodeObjectCollection'/>.</para>
        ///</summary>
		public void Remove(CodeObject value) {
			// A missing item throws ArgumentException; only the first equal item is removed.
			int pos = IndexOf(value);
			if (pos < 0) {
				throw new ArgumentException("The specified object is not found in the collection");
			}
			RemoveAt(pos);
		}
	}
}
