using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to a local variable.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeVariableReferenceExpression : CodeExpression
	{
		private string variableName;

		public string VariableName
		{
			get { return variableName; }
			set { variableName = value; }
		}
	}
}
