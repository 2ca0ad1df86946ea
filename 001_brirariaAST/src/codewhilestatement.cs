using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <include file='doc\CodeWhileStatement.uex' path='docs/doc[@for="CodeWhileStatement"]/*' />
	public partial class CodeWhileStatement : CodeIterationsStatement
	{
	}
}
