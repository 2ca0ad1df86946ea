using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{

    // <summary>
    //      Represents a return statement.
    // </summary>


	 
	
	public partial class CodeReturnStatement : CodeJumpStatement
	{
	}
}
