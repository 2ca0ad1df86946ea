/*
 * Models a field declaration: a type reference, a name and an optional initializer. The three
 * constructors differ only in how the type is given; a string or a Type is wrapped in a new
 * CodeTypeReference.
 */
namespace Briraria.AST {
	using System.Runtime.InteropServices;
	using System;

	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public class CodeMemberField : CodeTypeMember {

		CodeExpression initExpression;
		CodeTypeReference type;

		public CodeMemberField ()
		{
		}

		public CodeMemberField (CodeTypeReference type, string name)
		{
			this.type = type;
			Name = name;
		}

		public CodeMemberField (string type, string name)
		{
			this.type = new CodeTypeReference (type);
			Name = name;
		}

		public CodeMemberField (Type type, string name)
		{
			this.type = new CodeTypeReference (type);
			Name = name;
		}

		/// <summary>
		/// Not created on read, so this is null when the field has no initializer.
		/// </summary>
		public CodeExpression InitExpression {
			get { return initExpression; }
			set { initExpression = value; }
		}

		public CodeTypeReference Type {
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Adds nothing to the base copy, so a clone shares Type and InitExpression with the
		/// original.
		/// </summary>
		protected override object DeepCopy (object o)
		{
			base.DeepCopy (o);

			return o;
		}
	}
}
