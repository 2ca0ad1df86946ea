/*
 * Holds a cast as a target type and the expression converted to it, both set by the constructor
 * and read-only afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A cast: ((TargetType)(Expression)).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeCastExpression : CodeExpression
	{
		private CodeTypeReference targetType;
		private CodeExpression expression;

		/// <summary>
		/// For (int)x, targetType refers to int and expression is x.
		/// </summary>
		public CodeCastExpression(CodeTypeReference targetType, CodeExpression expression)
		{
			this.targetType = targetType;
			this.expression = expression;
		}

		public CodeTypeReference TargetType
		{
			get { return targetType; }
		}

		public CodeExpression Expression
		{
			get { return expression; }
		}
	}
}
