/*
 * Wraps one CodeExpression as a declarator node; the public field can be replaced after
 * construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST 
{
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeVariableDeclaratorExpression : CodeExpression {		
        public CodeExpression Expression;

        public CodeVariableDeclaratorExpression(CodeExpression e)
        {
            Expression = e;
        }
    }
}
