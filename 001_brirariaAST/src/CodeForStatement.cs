using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// The initializer is held in one of two forms: an expression list or a local variable
	/// declaration.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeForStatement : CodeIterationsStatement
	{
		private CodeExpressionCollection _ForIterators = null;
		private CodeLocalVariableDeclarationStatement _ForInitializersB = null;
		private CodeExpressionCollection _ForInitializers = null;
		private CodeEmbeddedStatement _Statements = null;
		private CodeExpression _Condition = null;
		
		public CodeForStatement(){}
		/// <summary>
		/// The expression-list form leaves ForInitializersB null.
		/// </summary>
		public CodeForStatement(CodeExpressionCollection ForInitializers,
			                    CodeExpression Condition,
							    CodeExpressionCollection ForIterators,
			                    CodeEmbeddedStatement Statements)
		{
			this.ForInitializers = ForInitializers;
			this.Condition = Condition;
			this.ForIterators = ForIterators;
			this.Statements = Statements;
			this.ForInitializersB = null;
		}

		/// <summary>
		/// The declaration form goes into ForInitializersB and leaves ForInitializers null.
		/// </summary>
		public CodeForStatement(CodeLocalVariableDeclarationStatement ForInitializers,
			CodeExpression Condition,
			CodeExpressionCollection ForIterators,
			CodeEmbeddedStatement Statements)
		{
			this.ForInitializers= null;
			this.Condition = Condition;
			this.ForIterators = ForIterators;
			this.Statements = Statements;
			this.ForInitializersB = ForInitializers;
		}
		
		public CodeExpressionCollection ForIterators 
		{
			get{return _ForIterators;}
			set{_ForIterators = value;}
		}

		/// <summary>
		/// The setters do not clear the other initializer form, so after a set both forms may be
		/// non-null.
		/// </summary>
		public CodeLocalVariableDeclarationStatement ForInitializersB 
		{
			get{return _ForInitializersB;}
			set{_ForInitializersB = value;}
		}
		

		public CodeExpressionCollection ForInitializers 
		{
			get{return _ForInitializers;}
			set{_ForInitializers = value;}
		}

		public CodeEmbeddedStatement Statements 
		{
			get{return _Statements;}
			set{_Statements = value;}
		}

		public CodeExpression Condition
		{
			get{return _Condition;}
			set{_Condition = value;}
		}
	}
}
