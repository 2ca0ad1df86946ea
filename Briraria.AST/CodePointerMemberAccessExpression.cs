using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// Represents an expression that access value of a field/function which is a pointer to a data/functional
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class CodePointerMemberAccessExpression : CodeExpression
    {
        /// <summary>
        /// Both stay null after the parameterless constructor, so consumers must expect a missing
        /// target or field name.
        /// </summary>
        private CodeExpression _expression;
        private string _FieldName;
        /// <summary>
        /// Create New Instance of CodePointerMemberAccessExpression
        /// </summary>
        public CodePointerMemberAccessExpression() { }
        /// <summary>
        /// Create New Instance of CodePointerMemberAccessExpression
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="FieldName"></param>
        public CodePointerMemberAccessExpression(CodeExpression expression, string FieldName)
        {
            // Stored as given. Neither argument is checked for null, and an empty FieldName is
            // accepted.
            this._expression=expression;
            this._FieldName=FieldName;
        }


        ///<summary>
        ///Loosely wraps an expression that specifies the object containing the field
		///that to be accessed.
        ///</summary>
        public CodeExpression Expression
        {
            get { return _expression; }
            // Replaces the target without touching FieldName, so the two can be changed
            // independently.
            set { _expression=value; }
        }


        /// <summary>
        /// Gets or sets the name of the data member that contain address of the field to be accessed.
        /// </summary>
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName=value; }
        }
    }
}
