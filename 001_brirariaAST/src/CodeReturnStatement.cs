using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{

    // <summary>
    //      Represents a return statement.
    // </summary>

	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]

	 
	
	public class CodeReturnStatement : CodeJumpStatement
	{
		private CodeExpression _Expression;
	 
		/// <summary>
		/// Expression is fixed here and has no setter. A null argument is stored without a check.
		/// </summary>
		public CodeReturnStatement(CodeExpression Expression)
			
		{
			_Expression = Expression;
		}
		public CodeExpression Expression { get { return _Expression;}}
	}
}
