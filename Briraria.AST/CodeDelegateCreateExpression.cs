using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Creation of a delegate: new DelegateType(TargetObject.MethodName).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeDelegateCreateExpression : CodeExpression
	{
		private CodeTypeReference delegateType;
		private CodeExpression targetObject;
		private string methodName;

		public CodeTypeReference DelegateType
		{
			get { return delegateType; }
			set { delegateType = value; }
		}

		/// <summary>
		/// Gets or sets the object of the method; null for none.
		/// </summary>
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
