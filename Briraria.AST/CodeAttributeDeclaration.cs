using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An attribute applied to a declaration.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAttributeDeclaration : CodeObjectBase
	{
		private string name;
		private CodeAttributeArgumentCollection arguments = new CodeAttributeArgumentCollection();
		private AttributeTargets target;

		public CodeAttributeDeclaration() {}

		/// <summary>
		/// Gets or sets the name of the attribute type.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets the arguments, positional then named.
		/// </summary>
		public CodeAttributeArgumentCollection Arguments
		{
			get { return arguments; }
		}

		/// <summary>
		/// Gets or sets the target specifier; AttributeTargets.None when none was written.
		/// </summary>
		public AttributeTargets Target
		{
			get { return target; }
			set { target = value; }
		}
	}
}
