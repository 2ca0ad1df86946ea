/*
 * Holds a using statement as three public fields: a variable declaration, an expression and the
 * body. All three are null after the only constructor, so code that builds the node assigns them
 * directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// class CodeUsingStatement
	/// using-statement: using ( resource-acquisition ) embedded-statement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeUsingStatement : CodeEmbeddedStatement
	{
		public CodeLocalVariableDeclarationStatement VariableDeclaration;
		public CodeExpression Expression;
		public CodeEmbeddedStatement Statement;
		public CodeUsingStatement() : base() {}
		protected virtual void GenerateUsingStatement(CodeUsingStatement s)
		{
		}
	}
}
