/*
 * Iteration statement node pairing a test expression with an embedded body statement. Both are
 * plain properties backed by fields that start null. The parameterless constructor leaves them
 * null until they are set.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeDoWhileStatement : CodeIterationsStatement
	{
		private CodeEmbeddedStatement _Statement = null;
		private CodeExpression _TestExpression = null;
		
		public CodeDoWhileStatement(){}
		/// <summary>
		/// Both arguments are stored as given, with no null check.
		/// </summary>
		public CodeDoWhileStatement(CodeExpression TestExpression, CodeEmbeddedStatement Statement)
		{ 
			this.TestExpression = TestExpression;
			this.Statement = Statement;

		}

		public CodeEmbeddedStatement Statement
		{
			get{return _Statement;}
			set{_Statement = value;}
		}
		public CodeExpression TestExpression
		{
			get{return _TestExpression;}
			set{_TestExpression = value;}
		}
	}
}
