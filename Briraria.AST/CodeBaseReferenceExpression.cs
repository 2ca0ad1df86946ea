using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The base keyword.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeBaseReferenceExpression : CodeExpression
	{

	}
}
