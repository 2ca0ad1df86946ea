/*
 * Holds a lock statement as the locked expression and the guarded embedded statement. The single
 * constructor requires both arguments but accepts null for either.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeLockStatement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeLockStatement : CodeEmbeddedStatement
	{
		public CodeExpression Expression;
		public CodeEmbeddedStatement Statement;
		public CodeLockStatement(CodeExpression Expression,CodeEmbeddedStatement Statement)
		{
			this.Expression = Expression;
			this.Statement = Statement;
		}
	}
}
