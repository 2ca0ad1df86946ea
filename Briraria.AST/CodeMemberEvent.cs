/*
 * Models an event declaration with its type, its implementation types and its add and remove
 * accessors. The accessors, the implementation types and Type are created on first read, so those
 * getters never return null. PrivateImplementationType is not created on read and may be null.
 */
namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an event declaration.</para>
	/// </summary>
	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public partial class CodeMemberEvent : CodeTypeMember {
		
		CodeTypeReferenceCollection implementationTypes;
		CodeTypeReference privateImplementationType;
		CodeTypeReference type;

		/// <summary>
		/// These flags are kept apart from the accessors. Reading AddAccessor or RemoveAccessor
		/// creates an accessor but leaves HasAdd and HasRemove unchanged, so a non-null accessor
		/// tells nothing about the flags.
		/// </summary>
		public bool HasAdd = false;
		public bool HasRemove = false;

		private CodeAddAccessorDeclaration addAccessor = null;
                private CodeRemoveAccessorDeclaration removeAccessor = null;
	
		public CodeAddAccessorDeclaration AddAccessor {
                        get {
                                if (addAccessor == null)
                                        addAccessor = new CodeAddAccessorDeclaration();
                                return addAccessor;
                        }
                        set { addAccessor = value; }
                }

                public CodeRemoveAccessorDeclaration RemoveAccessor {
                        get {
                                if (removeAccessor == null)
                                        removeAccessor = new CodeRemoveAccessorDeclaration();
                                return removeAccessor;
                        }
                        set { removeAccessor = value; }
                }
		
		public CodeMemberEvent (CodeLinePragma Location) : base (Location) {
		}

		public CodeMemberEvent ()
		{
		}

		public CodeTypeReferenceCollection ImplementationTypes {
			get {
				if (implementationTypes == null)
					implementationTypes = new CodeTypeReferenceCollection ();
				return implementationTypes;
			}
			
			set { implementationTypes = value; }
		}

		public CodeTypeReference PrivateImplementationType {
			get { return privateImplementationType; }
			set { privateImplementationType = value; }
		}

		public CodeTypeReference Type {
			get {
				// With no type set, this returns a reference built from an empty name, not null.
				if (type == null)
					type = new CodeTypeReference (String.Empty);
				return type;
			}
			
			set { type = value; }
		}

		/// <summary>
		/// Only ImplementationTypes gets a new collection for the copy. Every other reference field
		/// that MemberwiseClone copied, such as the accessors and Type, is shared with the
		/// original. The returned cme is the same object as o.
		/// </summary>
		protected override object DeepCopy (object o)
		{
			base.DeepCopy (o);
			CodeMemberEvent cme = (CodeMemberEvent) o;
			if (implementationTypes != null) {
				cme.ImplementationTypes = new CodeTypeReferenceCollection ();
				cme.ImplementationTypes.AddRange (ImplementationTypes);
			}
			
			return cme;
		}
	}
}
