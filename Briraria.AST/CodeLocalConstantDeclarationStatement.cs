/*
 * Holds a local constant declaration as two public fields: the declared type in LocalType and the
 * declarator in Declaration. The parameterless constructor leaves both null, and the other
 * constructor stores the given values directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// local-constant-declarationCDstatement: const  type  constant-declarators ;
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeLocalConstantDeclarationStatement : CodeDeclarationStatement
	{
		public CodeConstantDeclaratorExpression Declaration;
		public CodeLocalVariableTypeExpression LocalType;
		public CodeLocalConstantDeclarationStatement() : base() {}
		
		public CodeLocalConstantDeclarationStatement(CodeLocalVariableTypeExpression LocalType,CodeConstantDeclaratorExpression Declaration) 
		{
			this.LocalType = LocalType;
			this.Declaration = Declaration;
		}
	}
}
