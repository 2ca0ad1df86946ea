using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to a method: TargetObject.MethodName, or MethodName alone when TargetObject is
	/// null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeMethodReferenceExpression : CodeExpression
	{
		private CodeExpression targetObject;
		private string methodName;

		public CodeExpression TargetObject
		{
			get { return targetObject; }
			set { targetObject = value; }
		}

		public string MethodName
		{
			get { return methodName; }
			set { methodName = value; }
		}
	}
}
