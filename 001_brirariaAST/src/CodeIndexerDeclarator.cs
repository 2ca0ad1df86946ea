using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Identifier is null when the first constructor is used.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeIndexerDeclarator
	{
		public string Identifier= null;
		public CodeParameterDeclarationExpressionCollection Params= null;
		public CodeTypeReference Type= null;

		/// <summary>
		/// This overload always sets Identifier to null.
		/// </summary>
		public CodeIndexerDeclarator(CodeTypeReference type, 
									 CodeParameterDeclarationExpressionCollection pars)
		{
			Identifier= null;
			Params= pars;
			Type= type;
		}

		public CodeIndexerDeclarator(CodeTypeReference type, 
									 string Identifier,
									 CodeParameterDeclarationExpressionCollection pars)
		{
			this.Identifier= Identifier;
			Params= pars;
			Type= type;
		}
	}
}
