using System;

namespace Briraria.AST
{
	/// <summary>
	/// Kinds of CodeVariableInitializerExpression.type (int): 0 an expression, 1 an array
	/// initializer, 2 stackalloc.
	/// </summary>
	public sealed class CodeVariableInitializerExpressionType
	{
		public const int ArrayInitializerExpression = 1;

		private CodeVariableInitializerExpressionType() {}
	}
}
