/*
 * Models removing a handler from an event as a statement. It holds the event reference on the left
 * of -= and the listener expression on the right, both settable and null until assigned.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Removes a handler from an event (Event -= Listener;).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeRemoveEventStatement : CodeStatement
	{
		private CodeEventReferenceExpression eventRef;
		private CodeExpression listener;

		public CodeEventReferenceExpression Event
		{
			get { return eventRef; }
			set { eventRef = value; }
		}

		public CodeExpression Listener
		{
			get { return listener; }
			set { listener = value; }
		}
	}
}
