using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{

    // <summary>
    //      Represents a throw statement.
    // </summary>


	 
	
	public partial class CodeThrowStatement : CodeJumpStatement
	{
	}
}
