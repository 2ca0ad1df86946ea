/*
 * Represents a return statement whose value is fixed when the node is built. The only constructor
 * stores the expression and the Expression property has no setter, so a node with no value can
 * only be made by passing null.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// CodeReturnStatement
    /// Represents a return statement.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true), Serializable]
    public partial class CodeReturnStatement : CodeJumpStatement
    {
        private CodeExpression _Expression;
        /// <summary>
        /// CodeReturnStatement
        /// </summary>
        public CodeReturnStatement(CodeExpression Expression)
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
