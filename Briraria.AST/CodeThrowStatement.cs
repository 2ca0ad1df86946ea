/*
 * Represents a throw statement whose thrown expression is fixed when the node is built. The only
 * constructor stores it and Expression has no setter, so a node without an expression can only
 * come from passing null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// CodeThrowStatement
    /// Represents a throw statement.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true), Serializable]
    public partial class CodeThrowStatement : CodeJumpStatement
    {
        private CodeExpression _Expression;
        /// <summary>
        /// CodeThrowStatement
        /// </summary>
        public CodeThrowStatement(CodeExpression Expression)
        {
            _Expression = Expression;
        }

        /// <summary>
        /// Expression
        /// </summary>
        public CodeExpression Expression
        {
            get
            {
                return _Expression;
            }
        }
    }
}
