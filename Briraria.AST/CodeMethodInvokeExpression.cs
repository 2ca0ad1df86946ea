/*
 * Models a method call as a method reference plus an argument list. Method stays null until it is
 * set, while Parameters exists from construction on.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A method call: Method(Parameters).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeMethodInvokeExpression : CodeExpression
	{
		private CodeMethodReferenceExpression method;
		/// <summary>
		/// This collection is created eagerly and has no setter, so callers add arguments to this
		/// one collection.
		/// </summary>
		private CodeExpressionCollection parameters = new CodeExpressionCollection();

		public CodeMethodReferenceExpression Method
		{
			get { return method; }
			set { method = value; }
		}

		public CodeExpressionCollection Parameters
		{
			get { return parameters; }
		}
	}
}
