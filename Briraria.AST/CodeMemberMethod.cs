using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Declaration of a method.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeMemberMethod : CodeTypeMember
	{
		private CodeTypeReference returnType;
		private CodeParameterDeclarationExpressionCollection parameters;
		private CodeStatementCollection statements;
		private CodeAttributeDeclarationCollection returnTypeCustomAttributes;
		private CodeTypeReference privateImplementationType;

		/// <summary>
		/// Initializes a new instance of CodeMemberMethod.
		/// </summary>
		public CodeMemberMethod() {}

		/// <summary>
		/// Gets or sets the return type; System.Void unless set.
		/// </summary>
		public CodeTypeReference ReturnType
		{
			get
			{
				if (returnType == null)
					returnType = new CodeTypeReference(typeof(void));
				return returnType;
			}
			set { returnType = value; }
		}

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		public CodeParameterDeclarationExpressionCollection Parameters
		{
			get
			{
				if (parameters == null)
					parameters = new CodeParameterDeclarationExpressionCollection();
				return parameters;
			}
		}

		/// <summary>
		/// Gets the statements of the body.
		/// </summary>
		public CodeStatementCollection Statements
		{
			get
			{
				if (statements == null)
					statements = new CodeStatementCollection();
				return statements;
			}
		}

		/// <summary>
		/// Gets the attributes of the return value.
		/// </summary>
		public CodeAttributeDeclarationCollection ReturnTypeCustomAttributes
		{
			get
			{
				if (returnTypeCustomAttributes == null)
					returnTypeCustomAttributes = new CodeAttributeDeclarationCollection();
				return returnTypeCustomAttributes;
			}
		}

		/// <summary>
		/// Gets or sets the interface this method explicitly implements; null if none.
		/// </summary>
		public CodeTypeReference PrivateImplementationType
		{
			get { return privateImplementationType; }
			set { privateImplementationType = value; }
		}
	}
}
