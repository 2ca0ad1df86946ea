/*
 * Lists the kinds of operator declaration, splitting explicit conversions into checked and
 * unchecked forms.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Kinds of operator declarator.
	/// </summary>
	[ComVisible(true), Serializable]
	public enum CodeOperatorDeclaratorType
	{
		BinaryOperator,
		ConditionalOperator,
		ImplicitOperator,
		ExplicitOperatorArgUnChecked,
		ExplicitOperatorArgChecked,
		UnaryOperator
	}
}
