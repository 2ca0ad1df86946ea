using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// class CodeThrowExceptionStatement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeThrowExceptionStatement : CodeStatement
	{
		/// <summary>
		/// The expression for the exception object; it is null after the parameterless constructor.
		/// </summary>
		private CodeExpression toThrow;

		/// <summary>
		/// Initializes a new instance of CodeThrowExceptionStatemnt.
		/// </summary>
		public CodeThrowExceptionStatement() : base() { }

		/// <summary>
		/// Initializes a new instance of CodeThrowExceptionStatemnt.
		/// </summary>
		public CodeThrowExceptionStatement(CodeExpression toThrow) : base() 
		{
			// The base constructor runs first; the value is stored as given.
			this.toThrow = toThrow;
		}
	
		/// <summary>
		/// Gets or sets the expression representing the exception object being thrown.
		/// </summary>
		public CodeExpression ToThrow 
		{
			get { return toThrow; }
			set { toThrow = value; }
		}
	}
}
