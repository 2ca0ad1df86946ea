/*
 * Expression node for a call: the expression being invoked plus an argument collection, both
 * replaceable through properties.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable]
	public class CodeInvocationExpression : CodeExpression
	{
		private CodeExpression _Expression= null;
		private CodeExpressionCollection _ArgList= null;
		
		public CodeExpression Expression
		{
			get{ return _Expression; }
			set{ _Expression = value; }
		}
		public CodeExpressionCollection ArgList
		{
			get{ return _ArgList; }
			set{ _ArgList = value; }		
		}
		/// <summary>
		/// ArgList stays null here, whereas the params constructor creates a collection, empty when
		/// no arguments are passed.
		/// </summary>
		public CodeInvocationExpression() {}
		/// <summary>
		/// The given collection is stored by reference, not copied, so later changes to it show in
		/// this node.
		/// </summary>
		public CodeInvocationExpression( CodeExpression Expression, 
									     CodeExpressionCollection ArgList ) {
	      _Expression = Expression;
	      _ArgList = ArgList;
		}

		/// <summary>
		/// The arguments go into a new collection, in order.
		/// </summary>
		public CodeInvocationExpression(CodeExpression Expression, params CodeExpression[] args)
		{
			_Expression = Expression;
			_ArgList = new CodeExpressionCollection(args);
		}
		
	}
}
