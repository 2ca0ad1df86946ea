using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// All four parts are null after the parameterless constructor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeForEachStatement : CodeIterationsStatement
	{
		private CodeTypeReference _type= null;
		private string _Identifier = null;
		private CodeExpression _Expression = null;
		private CodeEmbeddedStatement _Statements= null;
		
		public CodeForEachStatement(){}
		/// <summary>
		/// The loop variable's type, its name, the source expression and the body, all stored
		/// through the setters.
		/// </summary>
		public CodeForEachStatement(CodeTypeReference Type,
			                        string Identifier,
									CodeExpression Expression,
									CodeEmbeddedStatement Statements)
		{
			this.Type = Type;
			this.Identifier = Identifier;
			this.Expression = Expression;
			this.Statements = Statements;
		}


		public CodeTypeReference Type
		{
			get{return _type;}
			set{_type= value;}
		}

		public string Identifier
		{
			get{return _Identifier;}
			set{_Identifier = value;}
		}

		public CodeExpression Expression
		{
			get{return _Expression;}
			set{_Expression = value;}
		}

		/// <summary>
		/// Despite the plural name, this holds a single embedded statement.
		/// </summary>
		public CodeEmbeddedStatement Statements
		{
			get{return _Statements;}
			set{_Statements = value;}
		}
	}
}
