namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Represents a property declaration.</para>
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberProperty : CodeTypeMember {


		/// <summary>
		/// The flags are kept apart from GetAccessor and SetAccessor, whose getters build an empty
		/// accessor on first read. Check HasGet and HasSet to know what was declared.
		/// </summary>
		private bool hasGet;
		private bool hasSet;
		private CodeTypeReferenceCollection implementationTypes;
		private CodeParameterDeclarationExpressionCollection parameters;
		private CodeTypeReference privateImplementationType;
		private CodeTypeReference type;
		private CodeSetAccessorDeclaration setAccessor;
		private CodeGetAccessorDeclaration getAccessor;

		public CodeMemberProperty() : base() {
		}

		/// <summary>
		/// Initializes a property with the given name, type, modifiers, accessors, parent and
		/// location.
		/// </summary>
		public CodeMemberProperty(string name, CodeTypeReference type, MemberAttributes attrs, bool hasGet, bool hasSet, CodeObject parent, CodeLinePragma location) : base(location) {
			Name = name;
			this.type = type;
			Attributes = attrs;
			this.hasGet = hasGet;
			this.hasSet = hasSet;
			Parent = parent;
		}

		/// <summary>
		/// <para>Gets or sets a value indicating whether the property has a <see langword='get'/> accessor.</para>
		/// </summary>
		public bool HasGet {
			get  {
				return hasGet;
			}
			set  {
				hasGet = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets a value indicating whether the property has a <see langword='set'/> accessor.</para>
		/// </summary>
		public bool HasSet {
			get  {
				return hasSet;
			}
			set  {
				hasSet = value;
			}
		}

		/// <summary>
		/// <para>Gets the list of implementation types of the property.</para>
		/// </summary>
		public CodeTypeReferenceCollection ImplementationTypes {
			// Like Parameters, this is created on first read and cannot be replaced, since there
			// is no setter.
			get  {
				if ((implementationTypes == null)) {
					implementationTypes = new CodeTypeReferenceCollection();
				}
				return implementationTypes;
			}
		}

		/// <summary>
		/// <para>Gets the parameters of the property.</para>
		/// </summary>
		public CodeParameterDeclarationExpressionCollection Parameters {
			// This is created on first read and never swapped out, so callers add parameters to
			// the returned collection.
			get  {
				if ((parameters == null)) {
					parameters = new CodeParameterDeclarationExpressionCollection();
				}
				return parameters;
			}
		}

		/// <summary>
		/// <para>Gets or sets the private implementation type of the property.</para>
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
		/// Assigning null is allowed; the next read replaces it with a new empty accessor.
		/// </summary>
		public CodeGetAccessorDeclaration GetAccessor {
			get  {
				if (getAccessor == null) {
					getAccessor = new CodeGetAccessorDeclaration();
				}
				return getAccessor;
			}
			set  {
					getAccessor = value;
			}
		}

		public CodeSetAccessorDeclaration SetAccessor {
			get  {
				if (setAccessor == null) {
					setAccessor = new CodeSetAccessorDeclaration();
				}
				return setAccessor;
			}
			set  {
				setAccessor = value;
			}
		}
			
		/// <summary>
		/// Unlike CodeMemberEvent.Type, this getter substitutes no default and returns null until
		/// assigned.
		/// </summary>
		public CodeTypeReference Type {
			get  {
				return type;
			}
			set  {
				type = value;
			}
		}
	}
}
