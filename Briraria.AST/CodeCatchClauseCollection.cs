using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A list of CodeCatchClause, known only to the announcer; the tree uses CatchClauseCollection.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCatchClauseCollection : CollectionBase
	{
	}
}
