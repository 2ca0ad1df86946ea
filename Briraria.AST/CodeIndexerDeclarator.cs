using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// class CodeIndexerDeclarator
	/// Identifier is null when the first constructor is used.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeIndexerDeclarator : CodeObjectBase
	{
		/// <summary>
		/// Identifier
		/// </summary>
		public string Identifier;
		/// <summary>
		/// Params
		/// </summary>
		public CodeParameterDeclarationExpressionCollection Params;

		/// <summary>
		/// Type
		/// </summary>
		public CodeTypeReference Type;
		/// <summary>
		/// CodeIndexerDeclarator
		/// </summary>
		public CodeIndexerDeclarator(CodeTypeReference type,CodeParameterDeclarationExpressionCollection pars)
		{
			// The type and parameters only: Identifier is null in this form.
			Identifier = null;
			Params = pars;
			Type = type;
		}

		/// <summary>
		/// CodeIndexerDeclarator
		/// </summary>
		public CodeIndexerDeclarator(CodeTypeReference type,string Identifier, CodeParameterDeclarationExpressionCollection pars)
		{
			// The qualified form, with an identifier.
			this.Identifier = Identifier;
			Params = pars;
			Type = type;
		}

	}	
}
