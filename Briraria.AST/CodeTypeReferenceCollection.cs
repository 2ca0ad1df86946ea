using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The is a strongly-typed collection of <see cref='CodeTypeReference'/> objects.
	/// </summary>
	[Serializable, 
	ClassInterface(ClassInterfaceType.AutoDispatch), 
	ComVisible(true)]
	public class CodeTypeReferenceCollection : CollectionBase 
	{
		/// <summary>
		/// Initializes a new instance of <see cref='CodeTypeReferenceCollection'/>.
		/// </summary>
		public CodeTypeReferenceCollection() 
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref='CodeTypeReferenceCollection'/>
		///  based on an array of <see cref='CodeTypeReference'/> objects.
		/// </summary>
		/// <param name='value'>
		///  An array of <see cref='CodeTypeReference'/> objects with which to initialize
		///  the collection.
		/// </param>
		public CodeTypeReferenceCollection(CodeTypeReference[] value) 
		{
			// A null array throws when the loop enumerates it, leaving the collection empty;
			// elements go in order, and null entries are added as they stand.
			AddRange(value);
		}
		
		
		/// <summary>
		/// Initializes a new instance of <see cref='CodeTypeReferenceCollection'/>
		///  based on another <see cref='CodeTypeReferenceCollection'/>.
		/// </summary>
		/// <param name='value'>
		///  A <see cref='CodeTypeReferenceCollection'/> with which to initialize
		///  the collection.
		/// </param>
		public CodeTypeReferenceCollection(CodeTypeReferenceCollection value) 
		{
			// Passing this collection to itself throws once the first Add changes the list it is
			// still enumerating.
			AddRange(value);
		}
		

		/// <summary>
		///  Represents the entry at the specified index of the <see cref='CodeTypeReference'/>.
		/// </summary>
		/// <param name='index'>The zero-based index of the element to get or set.</param>
		/// <exception cref='System.ArgumentOutOfRangeException'>
		///  The index was outside the valid range. 
		/// </exception>
		public CodeTypeReference this[int index] 
		{
			get 
			{
				// The cast only fails if something other than a CodeTypeReference got into the
				// list through the untyped IList view.
				return ((CodeTypeReference)(List[index]));
			}
			set 
			{
				List[index] = value;
			}
		}
		
		/// <summary>
		/// Adds a <see cref='CodeTypeReference'/> with the specified value to the 
		/// <see cref='CodeTypeReferenceCollection'/> .
		/// </summary>
		/// <param name='value'>The <see cref='CodeTypeReference'/> to add.</param>
		/// <returns>The index at which the new element was inserted.</returns>
		/// <seealso cref='CodeTypeReferenceCollection.AddRange(CodeTypeReference[])'/>
		public int Add(CodeTypeReference value) 
		{
			// Duplicates are allowed; the return value is the new element's position, which is the
			// count before the call.
			return List.Add(value);
		}
		
		/// <summary>
		/// Adds a <see cref='CodeTypeReference'/> for the specified type name to the 
		/// <see cref='CodeTypeReferenceCollection'/> .
		/// </summary>
		/// <param name='value'>The name of the type to add.</param>
		/// <seealso cref='CodeTypeReferenceCollection.AddRange(CodeTypeReference[])'/>
		public void Add(string value)
		{
		        // Each call builds a new reference, so adding the same name twice yields two
		        // entries that are different objects.
		        Add(new CodeTypeReference(value));
		}

		/// <summary>
		/// Adds a <see cref='CodeTypeReference'/> for the specified type to the 
		/// <see cref='CodeTypeReferenceCollection'/> .
		/// </summary>
		/// <param name='value'>The type to add.</param>
		/// <seealso cref='CodeTypeReferenceCollection.AddRange(CodeTypeReference[])'/>
		public void Add(Type value)
		{
		        // As with the string overload, a new reference is created on every call and no
		        // duplicate check is made.
		        Add(new CodeTypeReference(value));
		}
		
		
		/// <summary>
		/// Copies the elements of an array to the end of the <see cref='CodeTypeReferenceCollection'/>.
		/// </summary>
		/// <param name='value'>
		///    An array of type <see cref='CodeTypeReference'/> containing the objects to add to the collection.
		/// </param>
		/// <returns>
		///   <para>None.</para>
		/// </returns>
		/// <seealso cref='CodeTypeReferenceCollection.Add(CodeTypeReference)'/>
		public void AddRange(CodeTypeReference[] value) 
		{
			// Items are appended one at a time, so a failure partway through keeps the items added
			// before it.
			foreach (CodeTypeReference item in value) {
				Add(item);
			}
		}
		
		/// <summary>
		///    <para>
		///       Adds the contents of another <see cref='CodeTypeReferenceCollection'/> to the end of the collection.
		///    </para>
		/// </summary>
		/// <param name='value'>
		///    A <see cref='CodeTypeReferenceCollection'/> containing the objects to add to the collection.
		/// </param>
		/// <returns>
		///   <para>None.</para>
		/// </returns>
		/// <seealso cref='CodeTypeReferenceCollection.Add(CodeTypeReference)'/>
		public void AddRange(CodeTypeReferenceCollection value) 
		{
			// Enumerating the source while adding to it fails when the source is this same
			// collection.
			foreach (CodeTypeReference item in value) {
				Add(item);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the 
		/// <see cref='CodeTypeReferenceCollection'/>  contains the specified <see cref='CodeTypeReference'/> .
		/// </summary>
		/// <param name='value'>The <see cref='CodeTypeReference'/> to locate.</param>
		/// <returns>
		/// <see langword='true'/> if the <see cref='CodeTypeReference'/> is contained in the collection; 
		///   otherwise, <see langword='false'/>.
		/// </returns>
		/// <seealso cref='CodeTypeReferenceCollection.IndexOf'/>
		public bool Contains(CodeTypeReference value) 
		{
			// Lookup uses the elements' Equals, so this finds only the same instance unless
			// CodeTypeReference overrides equality.
			return List.Contains(value);
		}
		
		/// <summary>
		/// Copies the <see cref='CodeTypeReferenceCollection'/> values to a one-dimensional <see cref='System.Array'/> instance at the 
		///  specified index.
		/// </summary>
		/// <param name='array'>The one-dimensional <see cref='System.Array'/> that is the destination of the values copied from <see cref='CodeTypeReferenceCollection'/> .</param>
		/// <param name='index'>The index in <paramref name='array'/> where copying begins.</param>
		/// <returns>
		/// <para>None.</para>
		/// </returns>
		/// <exception cref='System.ArgumentException'>
		///   <para><paramref name='array'/> is multidimensional.</para>
		///   <para>-or-</para>
		///   <para>The number of elements in the <see cref='CodeTypeReferenceCollection'/> is greater than the available space between <paramref name='index'/> and the end of 
		///   <paramref name='array'/>.</para>
		/// </exception>
		/// <exception cref='System.ArgumentNullException'>
		/// <paramref name='array'/> is <see langword='null'/> reference.
		/// </exception>
		/// <exception cref='System.ArgumentOutOfRangeException'><paramref name='index'/> is less than <paramref name='array'/>'s lowbound.</exception>
		/// <seealso cref='System.Array'/>
		public void CopyTo(CodeTypeReference[] array, int index)
		{
			// Copies the stored references into the array, not clones of the elements.
			List.CopyTo(array, index);
		}
		/// <summary>
		///    <para>
		///       Returns the index of a <see cref='CodeTypeReference'/> in 
		///       the <see cref='CodeTypeReferenceCollection'/> .
		///    </para>
		/// </summary>
		/// <param name='value'>The <see cref='CodeTypeReference'/> to locate.</param>
		/// <returns>
		/// The index of the <see cref='CodeTypeReference'/> of <paramref name='value'/> in the 
		/// <see cref='CodeTypeReferenceCollection'/>, if found; otherwise, -1.
		/// </returns>
		/// <seealso cref='CodeTypeReferenceCollection.Contains'/>
		public int IndexOf(CodeTypeReference value) 
		{
			// Returns the first match when the same reference occurs more than once, and -1 when
			// there is none.
			return List.IndexOf(value);
		}
		
		/// <summary>
		///    <para>
		///       Inserts a <see cref='CodeTypeReference'/> into the <see cref='CodeTypeReferenceCollection'/> at the
		///       specified index.
		///    </para>
		/// </summary>
		/// <param name='index'>The zero-based index where <paramref name='value'/> should be inserted.</param>
		/// <param name='value'>The <see cref='CodeTypeReference'/> to insert.</param>
		/// <returns>
		///   <para>None.</para>
		/// </returns>
		/// <seealso cref='CodeTypeReferenceCollection.Add(CodeTypeReference)'/>
		public void Insert(int index, CodeTypeReference value) 
		{
			// An index equal to Count appends; any larger index throws
			// ArgumentOutOfRangeException.
			List.Insert(index, value);
		}
		
		/// <summary>
		///    <para>Removes a specific <see cref='CodeTypeReference'/> from the 
		///    <see cref='CodeTypeReferenceCollection'/> .</para>
		/// </summary>
		/// <param name='value'>The <see cref='CodeTypeReference'/> to remove from the <see cref='CodeTypeReferenceCollection'/> .</param>
		/// <returns>
		///   <para>None.</para>
		/// </returns>
		/// <exception cref='System.ArgumentException'><paramref name='value'/> is not found in the 
		///    Collection. </exception>
		public void Remove(CodeTypeReference value) 
		{
			// Only the first occurrence is removed, so a reference added twice needs two calls.
			int index = IndexOf(value);
			// Fails loudly instead of ignoring a missing item, which IList.Remove would do.
			if (index < 0) {
				throw new ArgumentException("The specified object is not found in the collection");
			}
			RemoveAt(index);
		}
	}
}
