/*
 * Models a foreach loop as four independent parts: the iteration variable's type and name, the
 * collection expression and the loop body. The four-argument constructor passes each value through
 * its property setter, and each setter only stores the value, so a node built that way is the same
 * as one built empty and filled in through the properties. Nothing checks the parts for null or
 * for consistency with each other.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A foreach statement in C#.
	/// All four parts are null after the parameterless constructor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeForEachStatement : CodeIterationsStatement 
	{

		private CodeTypeReference _type;
		private string _Identifier;
		private CodeExpression _Expression;
		private CodeEmbeddedStatement _Statements;

		public CodeForEachStatement() : base() {}
		
		public CodeForEachStatement(CodeTypeReference Type, string Identifier, CodeExpression Expression, CodeEmbeddedStatement Statements) 
		{
			this.Type = Type;
			this.Identifier = Identifier;
			this.Expression = Expression;
			this.Statements = Statements;
		}

		public CodeTypeReference Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}
		public string Identifier
		{
			get
			{
				return _Identifier;
			}
			set
			{
				_Identifier = value;
			}
		}
		public CodeExpression Expression
		{
			get
			{
				return _Expression;
			}
			set
			{
				_Expression = value;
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
	}
}
