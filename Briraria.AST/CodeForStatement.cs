/*
 * Models a for loop whose initializer takes one of two shapes: a list of expressions in
 * ForInitializers or a local variable declaration in ForInitializersB. Each constructor fills its
 * own shape and sets the other to null, so code that reads the node must test both to find the
 * initializer. The parameterless constructor leaves all five parts null. Condition, iterators and
 * body are stored as given.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// For Statement in C#.
	/// The initializer is held in one of two forms: an expression list or a local variable
	/// declaration.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeForStatement : CodeIterationsStatement
	{
		private CodeExpressionCollection _ForIterators;
		private CodeLocalVariableDeclarationStatement _ForInitializersB;
		private CodeExpressionCollection _ForInitializers;
		private CodeEmbeddedStatement _Statements;
		private CodeExpression _Condition;
		
		public CodeForStatement() : base() {}
		public CodeForStatement(CodeExpressionCollection ForInitializers, CodeExpression Condition, CodeExpressionCollection ForIterators, CodeEmbeddedStatement Statements) 
		{
			this.ForInitializers = ForInitializers;
			this.Condition = Condition;
			this.ForIterators = ForIterators;
			this.Statements = Statements;
			// Nulls the declaration form so that only the expression list holds the initializer.
			// The properties stay writable, so later code can still set both forms.
			this.ForInitializersB = null;
		}
		
		public CodeForStatement(CodeLocalVariableDeclarationStatement ForInitializers, CodeExpression Condition, CodeExpressionCollection ForIterators, CodeEmbeddedStatement Statements) 
		{
			// Does the reverse of the expression-list constructor: it nulls the list and keeps the
			// declaration in ForInitializersB.
			this.ForInitializers = null;
			this.Condition = Condition;
			this.ForIterators = ForIterators;
			this.Statements = Statements;
			this.ForInitializersB = ForInitializers;
		}
		
		public CodeExpressionCollection ForIterators
		{
			get
			{
				return _ForIterators;
			}
			set
			{
				_ForIterators = value;
			}
		}
		
		public CodeLocalVariableDeclarationStatement ForInitializersB
		{
			get
			{
				return _ForInitializersB;
			}
			set
			{
				_ForInitializersB = value;
			}
		}
		
		public CodeExpressionCollection ForInitializers
		{
			get
			{
				return _ForInitializers;
			}
			set
			{
				_ForInitializers = value;
			}
		}
		
		public CodeEmbeddedStatement Statements
		{
			get
			{
				return _Statements;
			}
			set
			{
				_Statements = value;
			}
		}
		
		public CodeExpression Condition
		{
			get
			{
				return _Condition;
			}
			set
			{
				_Condition = value;
			}
		}
	}
}
