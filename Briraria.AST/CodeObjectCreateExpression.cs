using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Creation of an object: new CreateType(Parameters).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeObjectCreateExpression : CodeExpression
	{
		private CodeTypeReference createType;
		private CodeExpressionCollection parameters = new CodeExpressionCollection();

		/// <summary>
		/// Initializes the creation of the named type with the given arguments.
		/// </summary>
		/// <param name="createType">name of the type</param>
		/// <param name="parameters">arguments of the constructor</param>
		public CodeObjectCreateExpression(string createType, params CodeExpression[] parameters)
			: this(new CodeTypeReference(createType), parameters)
		{
		}

		/// <summary>
		/// Initializes the creation of the given type with the given arguments.
		/// </summary>
		/// <param name="createType">the type</param>
		/// <param name="parameters">arguments of the constructor</param>
		public CodeObjectCreateExpression(CodeTypeReference createType, params CodeExpression[] parameters)
		{
			this.createType = createType;
			this.parameters.AddRange(parameters);
		}

		public CodeTypeReference CreateType
		{
			get { return createType; }
		}

		public CodeExpressionCollection Parameters
		{
			get { return parameters; }
		}
	}
}
