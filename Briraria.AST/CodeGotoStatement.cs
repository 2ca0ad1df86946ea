using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// CodeGotoStatement
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true), Serializable]
    public partial class CodeGotoStatement : CodeJumpStatement
    {
        /// <summary>
        /// Names of the kinds of Type as the generator reads them: Label (0) and Case (1); the
        /// parameterless form (2) prints "goto default".
        /// </summary>
        public sealed class GotoType
        {
            public const int Label = 0;
            public const int Case = 1;

            private GotoType() {}
        }

        /// <summary>
        /// Kind of goto: 0 means a label target, 1 means an expression target, 2 means the
        /// parameterless form. Only the field that matches the kind is set.
        /// </summary>
        private int type;
        private string label;
        private CodeExpression _Expression;
        /// <summary>
        /// CodeGotoStatement
        /// </summary>
        /// <param name="Label"></param>
        public CodeGotoStatement(string Label)
        {
            // Kind 0: only Label is set and Expression stays null.
            type = CodeGotoStatementType.Identifier;
            label = Label;
        }
        /// <summary>
        /// CodeGotoStatement
        /// </summary>
        /// <param name="Expression"></param>
        public CodeGotoStatement(CodeExpression Expression) 
        {
            // Kind 1: only Expression is set and Label stays null.
            type = CodeGotoStatementType.Expression;
            _Expression = Expression;
        }

        /// <summary>
        /// CodeGotoStatement
        /// </summary>
        public CodeGotoStatement() : base()
        {
            // Kind 2: neither Label nor Expression is set.
            type = CodeGotoStatementType.Default;
        }

        /// <summary>
        /// Type
        /// </summary>
        public int Type
        {
            // There is no setter, so the kind is fixed at construction.
            get 
            {
                return type;
            }
        }

        /// <summary>
        /// Label
        /// </summary>
        public string Label
        {
            get 
            {
                return label;
            }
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
