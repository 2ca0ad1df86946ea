using System;

namespace Briraria.AST
{
	/// <summary>
	/// Kinds of CodeTryStatement.Type (int), one per constructor: 0 catch clauses only, 1 catch
	/// clauses and finally, 2 finally only, 3 try block only.
	/// </summary>
	public sealed class CodeTryStatementType
	{
		public const int CatchOnly = 0;
		public const int Full = 1;
		public const int FinallyOnly = 2;

		private CodeTryStatementType() {}
	}
}
