using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Declaration of a class, struct, interface, enum or (through subclasses) delegate and
	/// aspect. Nested types are held in Members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeTypeDeclaration : CodeTypeMember
	{
		private TypeAttributes typeAttributes = TypeAttributes.Public;
		private CodeTypeReferenceCollection baseTypes;
		private CodeTypeMemberCollection members;
		private bool isEnum;
		private bool isStruct;

		/// <summary>
		/// Initializes a new public class declaration.
		/// </summary>
		public CodeTypeDeclaration() {}

		/// <summary>
		/// Gets or sets the type attributes; public by default.
		/// </summary>
		public TypeAttributes TypeAttributes
		{
			get { return typeAttributes; }
			set { typeAttributes = value; }
		}

		/// <summary>
		/// Gets the base class and interfaces.
		/// </summary>
		public CodeTypeReferenceCollection BaseTypes
		{
			get
			{
				if (baseTypes == null)
					baseTypes = new CodeTypeReferenceCollection();
				return baseTypes;
			}
		}

		/// <summary>
		/// Gets the members, nested types included.
		/// </summary>
		public CodeTypeMemberCollection Members
		{
			get
			{
				if (members == null)
					members = new CodeTypeMemberCollection();
				return members;
			}
		}

		/// <summary>
		/// A class is what is neither an interface, an enum nor a struct. Setting true clears those
		/// three; setting false changes nothing (so an aspect, which sets it false, stays a class).
		/// </summary>
		public bool IsClass
		{
			get
			{
				return (typeAttributes & TypeAttributes.ClassSemanticsMask) == TypeAttributes.Class
					&& !isEnum && !isStruct;
			}
			set
			{
				if (value)
				{
					typeAttributes &= ~TypeAttributes.ClassSemanticsMask;
					isEnum = false;
					isStruct = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether this is an enum; setting true clears the other kinds.
		/// </summary>
		public bool IsEnum
		{
			get { return isEnum; }
			set
			{
				if (value)
				{
					typeAttributes &= ~TypeAttributes.ClassSemanticsMask;
					isStruct = false;
				}
				isEnum = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this is a struct; setting true clears the other kinds.
		/// </summary>
		public bool IsStruct
		{
			get { return isStruct; }
			set
			{
				if (value)
				{
					typeAttributes &= ~TypeAttributes.ClassSemanticsMask;
					isEnum = false;
				}
				isStruct = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this is an interface (the Interface bit of TypeAttributes);
		/// setting true clears the other kinds.
		/// </summary>
		public bool IsInterface
		{
			get { return (typeAttributes & TypeAttributes.Interface) != 0; }
			set
			{
				if (value)
				{
					typeAttributes |= TypeAttributes.Interface;
					isEnum = false;
					isStruct = false;
				}
				else
					typeAttributes &= ~TypeAttributes.Interface;
			}
		}

		/// <summary>
		/// Whether the modifiers a may be used on a member of this type; any is allowed here.
		/// </summary>
		public virtual bool IsValidModifier(MemberAttributes a, bool ClassScope)
		{
			return true;
		}
	}
}
