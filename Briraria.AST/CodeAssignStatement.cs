/*
 * Holds an assignment statement whose left and right expressions are fixed by the constructor and
 * can only be read afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// An assignment statement (Left = Right;).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAssignStatement : CodeStatement
	{
		private CodeExpression left;
		private CodeExpression right;

		/// <summary>
		/// No null check is made, so either side may be stored as null.
		/// </summary>
		public CodeAssignStatement(CodeExpression left, CodeExpression right)
		{
			this.left = left;
			this.right = right;
		}

		public CodeExpression Left
		{
			get { return left; }
		}

		public CodeExpression Right
		{
			get { return right; }
		}
	}
}
