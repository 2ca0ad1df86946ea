/*
 * Holds one relational expression node: a relation kind, a left-hand expression, and a right-hand
 * operand that is either a type reference or a second expression, each chosen by one of the two
 * filled constructors.
 */
using System;using System.Runtime.InteropServices;
namespace Briraria.AST{
	
	[Serializable,ComVisible(true),ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class CodeRelationalExpression:CodeExpression{
		
		public CodeRelationalExpressionType RelType;
		public CodeTypeReference Type;
		public CodeExpression Expression;
		public CodeExpression RightExpression;
		
		
		public CodeRelationalExpression(){}
		
		/// <summary>
		/// Only Type is set here, so RightExpression stays null; the next constructor does the
		/// reverse.
		/// </summary>
		public CodeRelationalExpression(CodeRelationalExpressionType RelType,CodeExpression Expression,CodeTypeReference Type){
			this.RelType = RelType;
			this.Expression = Expression;
			this.Type = Type;
		}
		
		public CodeRelationalExpression(CodeRelationalExpressionType RelType,CodeExpression Expression,CodeExpression RightExpression){
			this.RelType = RelType;
			this.Expression = Expression;
			this.RightExpression = RightExpression;
		}
		
	}//end of class
}
