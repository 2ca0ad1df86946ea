using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Holds no members of its own; the declarators live in the collection types below.
	/// </summary>
	public partial class CodeFixedStatement : CodeEmbeddedStatement
	{
	}
	//-------------	FixedPointerDeclaratorCollection
	public partial class FixedPointerDeclaratorCollection :CollectionBase 
	{
	}
	//-------------------------------	FixedPointerDeclarator
	public partial class FixedPointerDeclarator 
	{
	}
}
