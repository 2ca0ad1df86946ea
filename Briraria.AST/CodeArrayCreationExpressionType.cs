using System;

namespace Briraria.AST
{
	/// <summary>
	/// Names of CodeArrayCreationExpression.ArrayType as the visitor reads them: Expressions is
	/// the form with a size list, Rank the form with a rank specifier and an initializer.
	/// </summary>
	public sealed class CodeArrayCreationExpressionType
	{
		public const CodeArrayCreationExpression.ArrayCreationType Expressions = CodeArrayCreationExpression.ArrayCreationType.WithInitialization;
		public const CodeArrayCreationExpression.ArrayCreationType Rank = CodeArrayCreationExpression.ArrayCreationType.WithOutInitialization;

		private CodeArrayCreationExpressionType() {}
	}
}
