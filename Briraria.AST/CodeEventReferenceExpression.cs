/*
 * Names an event on a target object; both parts start null and are set through properties, so
 * button.Click gives TargetObject button and EventName Click.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to an event: TargetObject.EventName.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeEventReferenceExpression : CodeExpression
	{
		private CodeExpression targetObject;
		private string eventName;

		public CodeExpression TargetObject
		{
			get { return targetObject; }
			set { targetObject = value; }
		}

		public string EventName
		{
			get { return eventName; }
			set { eventName = value; }
		}
	}
}
