using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	public partial class CodeLockStatement : CodeEmbeddedStatement {
	}
}
