using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A catch clause in the CodeDom form, known only to the announcer; the tree uses CatchClause.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCatchClause : CodeObjectBase
	{

	}
}
