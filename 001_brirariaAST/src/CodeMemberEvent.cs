namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents an event declaration.</para>
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberEvent : CodeTypeMember {


		private CodeTypeReferenceCollection implementationTypes;
		private CodeTypeReference privateImplementationType;
		private CodeTypeReference type;
		/// <summary>
		/// HasAdd and HasRemove are kept apart from the accessors. AddAccessor and RemoveAccessor
		/// build an empty accessor on first read, so a non-null accessor does not show that one was
		/// declared.
		/// </summary>
		public bool HasAdd;
		public bool HasRemove;
		private CodeAddAccessorDeclaration addAccessor;
		private CodeRemoveAccessorDeclaration removeAccessor;

		public CodeAddAccessorDeclaration AddAccessor {
			get  {
				if (addAccessor == null) {
					addAccessor = new CodeAddAccessorDeclaration();
				}

				return addAccessor;
			}
			set  {
				addAccessor = value;
			}
		}

		public CodeRemoveAccessorDeclaration RemoveAccessor {
			get  {
				if (removeAccessor == null) {
					removeAccessor = new CodeRemoveAccessorDeclaration();
				}

				return removeAccessor;
			}
			set  {
				removeAccessor = value;
			}
		}

		public CodeMemberEvent() : base() {
		}

		/// <summary>
		/// <para>Gets the list of implementation types of the event.</para>
		/// </summary>
		public CodeTypeReferenceCollection ImplementationTypes {
			// This is created on first read and has no setter, so callers add to the returned
			// collection in place.
			get  {
				if ((implementationTypes == null)) {
					implementationTypes = new CodeTypeReferenceCollection();
				}

				return implementationTypes;
			}
		}

		/// <summary>
		/// <para>Gets or sets the private implementation type represented by the event.</para>
		/// </summary>
		public CodeTypeReference PrivateImplementationType {
			get  {
				return privateImplementationType;
			}
			set  {
				privateImplementationType = value;
			}
		}

		/// <summary>
		/// This never returns null. An unset or null-assigned type is replaced on read by a new
		/// CodeTypeReference built from string.Empty.
		/// </summary>
		public CodeTypeReference Type {
			get  {
				if (type == null) {
					type = new CodeTypeReference(string.Empty);
				}
				return type;
			}
			set  {
				type = value;
			}
		}
	}
}
