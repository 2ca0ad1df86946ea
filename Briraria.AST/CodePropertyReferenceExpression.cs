/*
 * Models a property access as a target expression and a property name. Both are plain settable
 * fields that start null and have no validation.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to a property: TargetObject.PropertyName.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodePropertyReferenceExpression : CodeExpression
	{
		/// <summary>
		/// Null until set.
		/// </summary>
		private CodeExpression targetObject;
		private string propertyName;

		public CodeExpression TargetObject
		{
			get { return targetObject; }
			set { targetObject = value; }
		}

		public string PropertyName
		{
			get { return propertyName; }
			set { propertyName = value; }
		}
	}
}
