using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Declaration of one local variable (Type Name = InitExpression;).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeVariableDeclarationStatement : CodeStatement
	{
		private CodeTypeReference type;
		private string name;
		private CodeExpression initExpression;

		/// <summary>
		/// One statement declares exactly one variable; initExpression may be null for a
		/// declaration without an initializer.
		/// </summary>
		public CodeVariableDeclarationStatement(CodeTypeReference type, string name, CodeExpression initExpression)
		{
			this.type = type;
			this.name = name;
			this.initExpression = initExpression;
		}

		/// <summary>
		/// The string is wrapped in a new CodeTypeReference; AstTests shows a plain name such as
		/// int stays as written.
		/// </summary>
		public CodeVariableDeclarationStatement(string type, string name, CodeExpression initExpression)
			: this(new CodeTypeReference(type), name, initExpression)
		{
		}

		public CodeTypeReference Type
		{
			get { return type; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the initial value; null for none.
		/// </summary>
		public CodeExpression InitExpression
		{
			get { return initExpression; }
		}
	}
}
