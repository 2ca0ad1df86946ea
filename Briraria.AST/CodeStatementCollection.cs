using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Briraria.AST 
{
	/// <summary>
	/// Represnets a collection of statements.
	/// Codestatement Collection
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeStatementCollection : CollectionBase, CodeObject 
	{

		/// <summary>
		/// Created lazily on first read of UserData, so an unused collection allocates no
		/// dictionary.
		/// </summary>
		private IDictionary userData;
		private CodeObject parent;
		/// <summary>
		/// There is no setter, so this stays null and the getter always returns Undefined.
		/// </summary>
		private CodeLinePragma _SourceLocation;

        /// <summary>
        /// Initializes a new instance of CodeStatementCollection.
        /// </summary>
        public CodeStatementCollection() { }

        /// <summary>
        /// Initializes a new instance of CodeStatementCollection.
        /// </summary>
        /// <param name="value">list of CodeStatement objects</param>
        public CodeStatementCollection(CodeStatement[] value) 
		{
			// A null array is ignored by AddRange, so the collection just starts empty.
			AddRange(value);
		}
		
		/// <summary>
		/// Initializes a new instance of CodeStatementCollection.
		/// </summary>
		/// <param name="value">statement collection with which to initialize this collection</param>
		public CodeStatementCollection(CodeStatementCollection value) 
		{
			// The statements are added one by one; the statement objects themselves are shared
			// with the source collection, not copied.
			AddRange(value);
		}

		/// <summary>
		/// Gets the user data.
		/// </summary>
		public IDictionary UserData 
		{
			get 
			{
				// ListDictionary fits the expected small number of entries.
				if (userData == null)
					userData = new ListDictionary();
				return userData;
			}
		}

		/// <summary>
		/// Gets or sets a code object that is the parent of this code object.
		/// </summary>
		public CodeObject Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Gets the location in source code this code object represents.
		/// </summary>
		public virtual CodeLinePragma SourceLocation
		{
			get 
			{
				// Returns the shared Undefined instance in place of null, so callers need no null
				// check.
				if(_SourceLocation == null)
					return CodeLinePragma.Undefined;
				else
					return _SourceLocation;
			}
		}

		/// <summary>
		/// Gets a statement at the specified index or sets a statement at the specified index.
		/// </summary>
		public CodeStatement this[int index] 
		{
			// The cast fails if the underlying list holds something other than a CodeStatement.
			get { return(CodeStatement) List[index];}
			set { List[index] = value;}
		}

		/// <summary>
		/// Adds a statement to the collection.
		/// </summary>
		/// <param name="value">statement to add</param>
		/// <returns>index of the added statement</returns>
		public int Add(CodeStatement value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Adds the specified expression as a statement to the collection.
		/// </summary>
		/// <param name="value">expression to add as a statement</param>
		/// <returns>index of the added expression</returns>
		public int Add(CodeExpression value)
		{
			// The expression is wrapped in a new CodeExpressionStatement, so the stored item is
			// always a CodeStatement.
			return Add(new CodeExpressionStatement(value));
		}

		/// <summary>
		/// Adds an array of statements to the collection.
		/// </summary>
		/// <param name="statements">array of statements to add to the collection</param>
		public void AddRange(CodeStatement[] statements)
		{
			if (statements != null) 
			{
				// Items are added one at a time, in array order.
				foreach (CodeStatement stmt in statements)
					Add(stmt);
			}
		}

		/// <summary>
		/// Copies the elements of the specified source CodeStatementCollection to the end of this collection.
		/// </summary>
		/// <param name="value">A source CodeStatementCollection.</param>
		public void AddRange(CodeStatementCollection value) 
		{
			if (value != null) 
			{
				// Passing the same collection to itself would change it during enumeration, and
				// the enumerator then throws.
				foreach (CodeStatement stmt in value)
					Add(stmt);
			}
		}

		/// <summary>
		/// Returns a value indicating whether the specified code statement is contained in the collection.
		/// </summary>
		/// <param name="value">code statement to look for.</param>
		/// <returns>true if the collection contains the specified code statement, otherwise false</returns>
		public bool Contains(CodeStatement value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Copies the collection trrays to the specified array, starting at the specified destination index.
		/// </summary>
		/// <param name="array">array to copy the codestatemnt objects to</param>
		/// <param name="index">index of the collection at which to begin copying</param>
		public void CopyTo(CodeStatement[] array, int index) {
			// Throws if the array is too small for the items from the given index onward.
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Returns the index of the specified code statement.
		/// </summary>
		/// <param name="value">code statement for which to look</param> 
		/// <returns>index of the code statement</returns>
		public int IndexOf(CodeStatement value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts a code statement in the collection at the specified index.
		/// </summary>
		/// <param name="index">index at which to insert a code statement</param>
		/// <param name="value">code statement to insert</param>
		public void Insert(int index, CodeStatement value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes the specified code statement from the collection.
		/// </summary>
		/// <param name="value">code statement to remove from the collection</param>
		public void Remove(CodeStatement value) 
		{
			int index = IndexOf(value);
			// Unlike the Remove(int) of the other collections here, a missing item throws instead
			// of being ignored.
			if (index < 0)
				throw new ArgumentException("The specified object is not found in the collection");
			// Removes by index, so only the first equal item found is removed.
			RemoveAt(index);
		}
	}	
}
