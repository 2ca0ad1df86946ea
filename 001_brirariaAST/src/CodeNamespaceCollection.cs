using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	///<summary>
	///  <para>Represents a collection of <see cref='CodeNamespace'/>
	///     objects.</para>
	///</summary>
	public partial class CodeNamespaceCollection {
	}
}
