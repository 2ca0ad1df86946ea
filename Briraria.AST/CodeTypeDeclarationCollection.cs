using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Briraria.AST
{


    // <summary>
    //     A collection that stores <see cref='AST.CodeTypeDeclaration'/> objects.
    // </summary>
    [ Serializable , ComVisible(true) , ClassInterface(ClassInterfaceType.AutoDispatch) ]

    public class CodeTypeDeclarationCollection : CollectionBase
    {


        // <summary>
        //      Create New Instance of CodeTypeDeclarationCollection
        // </summary>
        public CodeTypeDeclarationCollection()
        {
        }

        // <summary>
        //      Create New Instance of CodeTypeDeclarationCollection
        // </summary>
        // 
        // 
        // <param name='value'>List of CodeTypeDeclaration</param>
        public CodeTypeDeclarationCollection(CodeTypeDeclaration[] value)
        {
            // A null array throws NullReferenceException here, because this AddRange does not
            // check for null, unlike the statement collection.
            this.AddRange(value);
        }

        // <summary>
        //      Create New Instance of CodeTypeDeclarationCollection
        // </summary>
        // 
        // 
        // <param name='value'>List of CodeTypeDeclaration</param>
        public CodeTypeDeclarationCollection(CodeTypeDeclarationCollection value)
        {
            // A null collection throws NullReferenceException for the same reason.
            this.AddRange(value);
        }


        // <summary>
        //      Gets or sets  a CodeTypeDeclaration object
        // </summary>
        public CodeTypeDeclaration this[int index]
        {
            get
            {
                // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
                return ((CodeTypeDeclaration)(this.List[index]));
            }
            set
            {
                this.List[index] = value;
            }
        }



        // <summary>
        //      Add a new CodeTypeDeclaration object to this list
        // </summary>
        public int Add(CodeTypeDeclaration value)
        {
            // Returns the new index. CollectionBase validation rejects null with
            // ArgumentNullException, and duplicates are kept.
            return this.List.Add(value);
        }


        // <summary>
        //      Add a list of CodeTypeDeclaration object to this list
        // </summary>
        public void AddRange(CodeTypeDeclaration[] value)
        {
            // Added one by one, so a failure partway leaves the earlier declarations in the list.
            foreach (CodeTypeDeclaration listValue in value)
            {
                this.Add(listValue);
            }
        }


        // <summary>
        //      Add a list of CodeTypeDeclaration object to this list
        // </summary>
        public void AddRange(CodeTypeDeclarationCollection value)
        {
            // Must not be this collection, because adding while enumerating it throws
            // InvalidOperationException.
            foreach (CodeTypeDeclaration listValue in value)
            {
                this.Add(listValue);
            }
        }


        // <summary>
        //      Gets whether this list contains a CodeTypeDeclaration object
        // </summary>
        public bool Contains(CodeTypeDeclaration value)
        {
            return this.List.Contains(value);
        }

        // <summary>
        //      Copies to.
        // </summary>
        public void CopyTo(CodeTypeDeclaration[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        // <summary>
        //      Gets the index of an item
        // </summary>
        public int IndexOf(CodeTypeDeclaration value)
        {
            // Returns -1 when the declaration is absent.
            return this.List.IndexOf(value);
        }

        // <summary>
        //      Inserts a new item to the list
        // </summary>
        public void Insert(int index, CodeTypeDeclaration value)
        {
            // Index may equal Count to append.
            this.List.Insert(index, value);
        }
        // <summary>
        //      Removes an item
        // </summary>
        public void Remove(CodeTypeDeclaration value)
        {
            // Removes only the first occurrence. An absent declaration throws ArgumentException.
            int currentIndex = this.IndexOf(value);
            if (currentIndex < 0)
            {
                throw new ArgumentException("The specified object is not found in the collection");
            }
            this.RemoveAt(currentIndex);
        }

    }
}
