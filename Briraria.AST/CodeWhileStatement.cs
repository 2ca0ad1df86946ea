/*
 * Models a while loop as a test expression and a body statement. The parameterless constructor
 * leaves both null. The two-argument constructor stores them through the properties, which only
 * assign the backing fields, so both ways give the same state.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <include file='doc\CodeWhileStatement.uex' path='docs/doc[@for="CodeWhileStatement"]/*' />
	/// <summary>
	/// While Statement in C#
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeWhileStatement : CodeIterationsStatement 
	{

		private CodeEmbeddedStatement _Statement;
		
		private CodeExpression _TestExpression;
		
		public CodeWhileStatement() : base() {}
		public CodeWhileStatement(CodeExpression TestExpression, CodeEmbeddedStatement Statement) 
		{
			this.TestExpression = TestExpression;
			this.Statement = Statement;
		}
		
		public CodeEmbeddedStatement Statement
		{
			get 
			{
				return _Statement;
			}
			set 
			{
				_Statement = value;
			}
		}
		
		public CodeExpression TestExpression
		{
			get 
			{
				return _TestExpression;
			}
			set 
			{
				_TestExpression = value;
			}
		}
	}
}
