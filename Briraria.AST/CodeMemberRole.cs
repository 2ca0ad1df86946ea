using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A role, "role Name { members }": a named group of members of the enclosing type.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberRole : CodeTypeMember
	{
		private CodeTypeMemberCollection members = new CodeTypeMemberCollection();

		public CodeMemberRole(string name)
		{
			Name = name;
		}

		public CodeTypeMemberCollection Members
		{
			get
			{
				return members;
			}
		}
	}
}
