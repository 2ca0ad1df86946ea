using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{

    // <summary>
    //      Represents a throw statement.
    // </summary>

	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]

	 
	
	public class CodeThrowStatement : CodeJumpStatement
	{
		private CodeExpression _Expression;
	 
		/// <summary>
		/// Expression is set only here, with no setter. Null is stored without a check.
		/// </summary>
		public CodeThrowStatement(CodeExpression Expression)
			
		{
			_Expression = Expression;
		}
		public CodeExpression Expression { get { return _Expression;}}
	}
}
