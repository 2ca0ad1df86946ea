/*
 * Holds a local variable declaration: the type in LocalType, an expression collection of
 * declarators in Declarations, and a RankSpecifiers string. All three are public fields that the
 * constructors set directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// local-variable-declarationDstatement: type  local-variable-declarators  ;
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeLocalVariableDeclarationStatement : CodeDeclarationStatement
	{
		public CodeExpressionCollection Declarations;
		public CodeLocalVariableTypeExpression LocalType;
		/// <summary>
		/// Stays null unless the three-argument constructor is used, so consumers must allow for it
		/// being absent.
		/// </summary>
		public string RankSpecifiers;
		public CodeLocalVariableDeclarationStatement() : base() {}
		
		public CodeLocalVariableDeclarationStatement(CodeLocalVariableTypeExpression LocalType, CodeExpressionCollection Declarations) 
		{
			this.LocalType = LocalType;
			this.Declarations = Declarations;
		}
		public CodeLocalVariableDeclarationStatement(CodeLocalVariableTypeExpression LocalType,string RankSpecifiers,CodeExpressionCollection Declarations) 
		{
			this.LocalType = LocalType;
			this.RankSpecifiers = RankSpecifiers;
			this.Declarations = Declarations;
		}
	}
}
