/*
 * Base class for the members of a type declaration, holding a name, attributes, comments and
 * custom attributes. Clone makes a MemberwiseClone and passes it to DeepCopy. Each subclass
 * overrides DeepCopy, calls this version first, and then gives the copy its own collections.
 */
namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public abstract class CodeTypeMember : CodeObjectBase, ICloneable {

		string name;
		MemberAttributes attributes;
		CodeCommentStatementCollection comments;
		CodeAttributeDeclarationCollection customAttributes;
		

		public CodeTypeMember (CodeLinePragma Location) : base (Location) {

		}

		public CodeTypeMember ()
		{
		}

		public MemberAttributes Attributes {
			get { return attributes; }
			set { attributes = value; }
		}

		public CodeCommentStatementCollection Comments {
			get {
				if (comments == null)
					comments = new CodeCommentStatementCollection ();
				return comments;
			}

			set { comments = value; }
		}

		public CodeAttributeDeclarationCollection CustomAttributes {
			get {
				if (customAttributes == null)
					customAttributes = new CodeAttributeDeclarationCollection ();
				return customAttributes;
			}
			
			set { customAttributes = value; }
		}

		public string Name {
			get { return name; }
			set { name = value; }
		}
		
		/// <summary>
		/// Only Comments gets a new collection here. Attributes is a value that MemberwiseClone
		/// copies, while CustomAttributes stays the same collection in the original and the copy.
		/// </summary>
		protected virtual object DeepCopy (object o)
		{
			CodeTypeMember ctm = (CodeTypeMember) o;
			// A string is immutable, so the copy shares the same name, null included.
			ctm.Name = name;

			if (comments != null) {
				ctm.Comments = new CodeCommentStatementCollection ();
				ctm.Comments.AddRange (Comments);
			}

			return o;
		}

		/// <summary>
		/// DeepCopy is virtual, so this call reaches the most derived override; Clone on a
		/// CodeConstructor therefore also copies its argument lists.
		/// </summary>
		public virtual object Clone ()
		{
			return (DeepCopy (MemberwiseClone ()));
		}
	}
}
