using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A named argument of an attribute (Name = Value).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAttributeNamedArgument : CodeAttributeArgument
	{
		private string name;

		public CodeAttributeNamedArgument(string name, CodeExpression value) : base(value)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
