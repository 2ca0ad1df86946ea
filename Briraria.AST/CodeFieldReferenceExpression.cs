using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to a field: TargetObject.FieldName, or FieldName alone when TargetObject is
	/// null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeFieldReferenceExpression : CodeExpression
	{
		private CodeExpression targetObject;
		private string fieldName;

		public CodeFieldReferenceExpression(CodeExpression targetObject, string fieldName)
		{
			this.targetObject = targetObject;
			this.fieldName = fieldName;
		}

		public CodeExpression TargetObject
		{
			get { return targetObject; }
		}

		public string FieldName
		{
			get { return fieldName; }
		}
	}
}
