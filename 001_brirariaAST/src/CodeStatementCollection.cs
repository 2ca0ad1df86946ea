using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Specialized;

namespace Briraria.AST
{
    /// <summary>
    ///     Codestatement Collection
    /// </summary>
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class CodeStatementCollection : CollectionBase
    {


        /// <summary>
        ///         Create New Instance of CodeStatementCollection
        /// </summary>
        public CodeStatementCollection()
        {
        }

        /// <summary>
        ///     Create New Instance of CodeStatementCollection
        /// </summary>
        /// <param name="value">CodeStatement Type</param>
        public CodeStatementCollection(CodeStatement[] value)
        {
            // A null array leaves the collection empty, because AddRange skips null.
            this.AddRange(value);
        }

        /// <summary>
        ///     Create new Instance of CodeStatementCollection
        /// </summary>
        /// <param name="value"></param>
        public CodeStatementCollection(CodeStatementCollection value)
        {
            this.AddRange(value);
        }

        /// <summary>
        ///     User Data
        /// </summary>
        IDictionary userData;
        /// <summary>
        ///     Gets UserData
        /// </summary>
        public IDictionary UserData
        {
            get
            {
                // Made on first read, so collections that never touch UserData carry no
                // dictionary.
                if (userData == null)
                    this.userData = new ListDictionary();
                return this.userData;
            }
        }

        /// <summary>
        ///         Gets or Sets an item in list
        /// </summary>
        public CodeStatement this[int index]
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the inner
            // list.
            get { return ((CodeStatement)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        ///         Add an item to list
        /// </summary>
        public int Add(CodeStatement value)
        {
            // Returns the new item's index. CollectionBase validation rejects null with
            // ArgumentNullException, and duplicates are kept.
            return (List.Add(value));
        }

        /// <summary>
        ///         Add an item to list
        /// </summary>
        public int Add(CodeExpression value)
        {
            // The expression is wrapped in an expression statement. The cast binds the call to the
            // CodeStatement overload, and the returned index is the wrapper's.
            return this.Add((CodeStatement)new CodeExpressionStatement(value));
        }

        /// <summary>
        ///         Add a list of item to this list
        /// </summary>
        public void AddRange(CodeStatement[] statements)
        {
            // Items are added one at a time, so a null element throws after the earlier ones are
            // already in.
            if (statements != null)
            {
                foreach (CodeStatement element in statements)
                {
                    this.Add(element);
                }
            }
        }

        /// <summary>
        ///         Add a list of item to this list
        /// </summary>
        public void AddRange(CodeStatementCollection value)
        {
            // Null is ignored. Passing this collection itself throws, since adding during its own
            // enumeration invalidates the enumerator.
            if (value != null)
            {
                foreach (CodeStatement element in value)
                {
                    this.Add(element);
                }
            }
        }

        /// <summary>
        /// Check whether an item is in the list
        /// </summary>
        public bool Contains(CodeStatement value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copy the list to another array
        /// </summary>
        public void CopyTo(CodeStatement[] array, int index)
        {
            ((ICollection)(List)).CopyTo(array, index);
        }

        /// <summary>
        /// Gets the index of an item
        /// </summary>
        public int IndexOf(CodeStatement value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Insert a new element
        /// </summary>
        public void Insert(int index, CodeStatement value)
        {
            // Index may equal Count to append; anything larger throws.
            List.Insert(index, value);
        }

        /// <summary>
        /// Remove an element
        /// </summary>
        /// <param name="value"></param>

        public void Remove(CodeStatement value)
        {
            // Only the first matching occurrence is removed, and an absent statement throws
            // instead of being ignored.
            int currentIndex = this.IndexOf(value);
            if (currentIndex < 0)
            {
                throw new ArgumentException("The specified object is not found in the collection");
            }
            this.RemoveAt(currentIndex);
        }
    } //end of class
} //end of namespace
