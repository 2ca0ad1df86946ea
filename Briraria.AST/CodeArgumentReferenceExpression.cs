using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A reference to a parameter of the enclosing method.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeArgumentReferenceExpression : CodeExpression
	{
		private string parameterName;

		public string ParameterName
		{
			get { return parameterName; }
			set { parameterName = value; }
		}
	}
}
