using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An introduction. The language has no syntax for its content yet.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberIntroduction : CodeTypeMember
	{
	}
}
