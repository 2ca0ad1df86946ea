/*
 * Represents calling a delegate value with arguments; the target expression is settable, and the
 * argument list is created empty and filled by callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Invocation of a delegate: TargetObject(Parameters).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeDelegateInvokeExpression : CodeExpression
	{
		private CodeExpression targetObject;
		/// <summary>
		/// For d(x, y) this holds x then y.
		/// </summary>
		private CodeExpressionCollection parameters = new CodeExpressionCollection();

		public CodeExpression TargetObject
		{
			get { return targetObject; }
			set { targetObject = value; }
		}

		public CodeExpressionCollection Parameters
		{
			get { return parameters; }
		}
	}
}
