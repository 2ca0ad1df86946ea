using System;

namespace Briraria.AST
{
	/// <summary>
	/// Kinds of CodeGotoStatement.Type (int): 0 a label, 1 an expression (goto case), 2 goto default.
	/// </summary>
	public sealed class CodeGotoStatementType
	{
		public const int Identifier = 0;
		public const int Expression = 1;
		public const int Default = 2;

		private CodeGotoStatementType() {}
	}
}
