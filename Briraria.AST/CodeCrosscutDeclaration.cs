using System.CodeDom;
using Briraria.Utils;

namespace Briraria.AST
{
    /// <summary>
    /// This class is not exactly a CodeObject, but it is an abstraction holding crosscut's (pointcut's) attributes.
    /// </summary>
    public class CodeCrosscutDeclaration
    {
        /// <summary>
        /// Attributes for the crosscut.
        /// </summary>
        public CodeAttributeDeclarationCollection atrs;
        /// <summary>
        /// Modifiers for the crosscut.
        /// </summary>
        public MemberAttributes atribs;
        /// <summary>
        /// Parameters for the crosscut.
        /// </summary>
        public CodeParameterDeclarationExpressionCollection Params;
        /// <summary>
        /// Pointcut expression for the pointcut.
        /// </summary>
        public CodePointcutExpression Pointcut;

        /// <summary>
        /// Stores the given references as they are, without copying, and accepts nulls. Each field
        /// keeps the attributes, modifiers, parameters and pointcut of a pointcut declaration.
        /// Binding constructors read these fields.
        /// </summary>
        public CodeCrosscutDeclaration(    CodeAttributeDeclarationCollection atrs,
                                            MemberAttributes atribs,
                                             CodeParameterDeclarationExpressionCollection Params,
                                            CodePointcutExpression Pointcut
                                          )
        {
            this.atrs = atrs;
            this.atribs = atribs;
            this.Params = Params;
            this.Pointcut = Pointcut;
        }
    }
}
