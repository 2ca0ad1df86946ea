/*
 * Models an element access as a target expression plus a list of indices, so a[i, j] has
 * TargetObject a and two Indices.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Access to an element of an array (TargetObject[Indices]).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeArrayIndexerExpression : CodeExpression
	{
		private CodeExpression targetObject;
		/// <summary>
		/// Created empty and never replaced, because there is no setter.
		/// </summary>
		private CodeExpressionCollection indices = new CodeExpressionCollection();

		public CodeExpression TargetObject
		{
			get { return targetObject; }
			set { targetObject = value; }
		}

		public CodeExpressionCollection Indices
		{
			get { return indices; }
		}
	}
}
