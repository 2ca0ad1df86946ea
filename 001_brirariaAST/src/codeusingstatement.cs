using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{	
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[Serializable()]
	[ComVisible(true)]
	public class CodeUsingStatement : CodeEmbeddedStatement
	{
		/// <summary>
		/// A using statement holds either this declaration or Expression as its resource; both
		/// fields are public.
		/// </summary>
		public CodeLocalVariableDeclarationStatement VariableDeclaration;
		public CodeExpression Expression;
        public CodeEmbeddedStatement Statement;

    	public CodeUsingStatement()
		{
		}

        /// <summary>
        /// Empty and never called by the code here.
        /// </summary>
        protected virtual void GenerateUsingStatement(CodeUsingStatement s)
        {
        }
    }
}
