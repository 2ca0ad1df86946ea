using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Represents a statement for returning the value of an expression from a method.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeMethodReturnStatement : CodeStatement
	{
		/// <summary>
		/// Null after the parameterless constructor, as for a return with no value.
		/// </summary>
		private CodeExpression expression;

		/// <summary>
		/// Initializes a new instance of CodeMethodReturnStatemnet.
		/// </summary>
		public CodeMethodReturnStatement() : base() { }

		/// <summary>
		/// Initializes a new instance of CodeMethodReturnStatement.
		/// </summary>
		/// <param name="expression">expression whose value to return</param>
		public CodeMethodReturnStatement(CodeExpression expression) : base() 
		{
			// The base constructor runs first; the expression is stored as given.
			this.expression = expression;
		}
		
		/// <summary>
		/// Gets or sets the expression whose value to return from the method.
		/// </summary>
		public CodeExpression Expression 
		{
			get { return expression; }
			set { expression = value; }
		}
	}
}
