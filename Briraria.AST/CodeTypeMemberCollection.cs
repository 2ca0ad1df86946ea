using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{

    // <summary>
    //      Represents a member collection.
    // </summary>

    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class CodeTypeMemberCollection : CollectionBase
    {


        // <summary>
        //     Create New Instance of CodeTypeMemberCollection
        // </summary>
        public CodeTypeMemberCollection()
        {
        }


        // <summary>
        ///     Create New Instance of CodeTypeMemberCollection
        /// </summary>
        /// 
        /// <param name="value">List of codemember</param>	
        public CodeTypeMemberCollection(CodeTypeMember[] value)
        {
            // No handler can have subscribed yet, so members added by either copying constructor
            // never raise AddedMembers.
            this.AddRange(value);
        }

        // <summary>
        ///     Create New instance of CodeTypeMemberCollection
        /// </summary>
        /// 
        /// <param name='value'>List of codemember</param>	
        public CodeTypeMemberCollection(CodeTypeMemberCollection value)
        {
            this.AddRange(value);
        }

        // <summary>
        //     Gets or sets a CodeTypeMember
        // </summary>
        public CodeTypeMember this[int index]
        {
            get
            {
                return ((CodeTypeMember)(this.List[index]));
            }
            set
            {
                this.List[index] = value;
            }
        }

        // <summary>
        //      Add a new Member to this collection
        // </summary>
        public int Add(CodeTypeMember value)
        {

            // Raised before the member is stored, so a handler cannot find it in the list yet.
            // Handlers also run when the add then fails on a null member. The sender is the
            // member, not this collection.
            if (AddedMembers != null) AddedMembers(value, EventArgs.Empty);

            return this.List.Add(value);
        }

        // <summary>
        //      Add a range of members to this collection
        // </summary>
        public void AddRange(CodeTypeMember[] value)
        {
            // A null array throws NullReferenceException, and each member raises AddedMembers in
            // turn.
            foreach (CodeTypeMember listValue in value)
            {
                this.Add(listValue);
            }
        }

        // <summary>
        //      Add a range of members to this collection
        // </summary>
        public void AddRange(CodeTypeMemberCollection value)
        {
            // Must not be this collection, since adding while enumerating it throws.
            foreach (CodeTypeMember listValue in value)
            {
                this.Add(listValue);
            }
        }

        // <summary>
        //      Gets boolean whether this collection contain a member
        // </summary>
        public bool Contains(CodeTypeMember value)
        {
            return this.List.Contains(value);
        }


        // <summary>
        //      Copies the collection to an array
        // </summary>
        public void CopyTo(CodeTypeMember[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        // <summary>
        ///     Gets the index of a CodeTypeMember
        // </summary>
        public int IndexOf(CodeTypeMember value)
        {
            return this.List.IndexOf(value);
        }

        // <summary>
        //      Insert a new CodeTypeMember to collection
        // </summary>
        public void Insert(int index, CodeTypeMember value)
        {
            // Insert and the indexer setter store members without raising AddedMembers.
            this.List.Insert(index, value);
        }

        // <summary>
        //      Remove a CodeTypeMember
        // </summary>
        public void Remove(CodeTypeMember value)
        {
            // Only the first occurrence is removed, and an absent member throws.
            int currentIndex = this.IndexOf(value);
            if (currentIndex < 0)
            {
                throw new ArgumentException("The specified object is not found in the collection");
            }
            this.RemoveAt(currentIndex);
        }


        public event EventHandler AddedMembers;
    }
}
