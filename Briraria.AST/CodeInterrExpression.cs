/*
 * Expression node with three parts: a condition, and the expressions for its true and false
 * outcomes. They are held in public fields that stay null under the parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable]
	public class CodeInterrExpression : CodeExpression
	{
        public CodeExpression Condition;
        public CodeExpression True;
        public CodeExpression False;
        public CodeInterrExpression() {}
        public CodeInterrExpression(CodeExpression Condition, CodeExpression True, CodeExpression False)
        {
	        this.Condition= Condition;
	        this.True= True;
	        this.False= False;
        }
	}
}
