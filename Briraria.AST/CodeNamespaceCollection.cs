/*
 * A typed list of namespaces built on the base class's List. It adds range adds and lookups, and
 * its Remove throws when the namespace is absent.
 */
namespace Briraria.AST
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>Represents a collection of <see cref='CodeNamespace'/>
    /// objects.</para>
    /// </summary>
    [
    Serializable(),
    ClassInterface(ClassInterfaceType.AutoDispatch),
    ComVisible(true),
    ]
    public partial class CodeNamespaceCollection : CodeObjectCollectionBase
    {
        public CodeNamespaceCollection()
        {
        }

        /// <summary>
        /// Both copying constructors fill the list through AddRange, so a null argument throws when
        /// its length or count is read.
        /// </summary>
        public CodeNamespaceCollection(CodeNamespace[] value)
        {
            AddRange(value);
        }

        public CodeNamespaceCollection(CodeNamespaceCollection value)
        {
            AddRange(value);
        }

        public CodeNamespace this[int index]
        {
            get
            {
                return ((CodeNamespace)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        public int Add(CodeNamespace value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Adds the elements one at a time through Add, in array order.
        /// </summary>
        public void AddRange(CodeNamespace[] value)
        {
            for (int i = 0; ((i < value.Length)
                        && (i < Int32.MaxValue)); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public void AddRange(CodeNamespaceCollection value)
        {
            // The count is read once, so the collection itself can be passed.
            int count = value.Count;
            for (int i = 0; ((i < count)
                        && (i < Int32.MaxValue)); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        public bool Contains(CodeNamespace value)
        {
            return List.Contains(value);
        }

        public void CopyTo(CodeNamespace[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(CodeNamespace value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, CodeNamespace value)
        {
            List.Insert(index, value);
        }

        public void Remove(CodeNamespace value)
        {
            int index = IndexOf(value);
            if ((index < 0))
            {
                throw new ArgumentException("The specified object is not found in the collection");
            }
            this.RemoveAt(index);
        }
    }
}
