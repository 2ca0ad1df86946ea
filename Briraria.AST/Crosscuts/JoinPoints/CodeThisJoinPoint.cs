/*
 * Builds the local variable that hands the current join point to advice in woven code. Each
 * instance takes the next number from two static counters that rise together. The first instance
 * names its variable thisJP1 and its static-part identifier thisJPSP1, the second thisJP2 and
 * thisJPSP2, across the whole process. Declaration and Assignment both wrap one cached call to
 * ASTFactory.JPFactory_MakeJP, built from the join point's flags.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
    /// <summary>
    /// Represents a instance variable JPInfo that represents the implict argument 
    /// of a join point. 
    /// </summary>
    public class CodeThisJoinPoint
    {
        private static long thisJPCount = 0;
        private static long staticpartCount = 0;

        private string name = null;
        private string _StaticPartName;
        private CodeJoinPoint jp;
        public CodeThisJoinPoint(CodeJoinPoint jp)
        {
            this.jp = jp;
            thisJPCount++;
            this.name = "thisJP" + thisJPCount.ToString();
            staticpartCount++;
            this._StaticPartName = "thisJPSP" + staticpartCount.ToString();
        }

        public string Name
        {
            get { return this.name; }
        }

        public string JPStaticPartName
        {
            get
            {
                return this._StaticPartName;
            }

        }

        private CodeInvocationExpression _JPFactory_MakeJP = null;

        /// <summary>
        /// Arguments in order: static part identifier, this or null, target or null, result
        /// variable or null. An object array of the arguments follows only when formal parameters
        /// are required, so the call has four or five arguments. The flags are read once, on first
        /// use.
        /// </summary>
        private CodeInvocationExpression JPFactory_MakeJP
        {
            get
            {
                if (this._JPFactory_MakeJP == null)
                {
                    CodeExpressionCollection arguments = new CodeExpressionCollection();

                    arguments.Add(new CodeIdentifierExpression(this._StaticPartName));

                    if (this.jp.IsThisValid)
                        arguments.Add(ASTFactory.THIS);
                    else
                        arguments.Add(ASTFactory.NULL);

                    if (this.jp.IsTargetValid)
                        arguments.Add(this.jp.MakeArgTarget());
                    else
                        arguments.Add(ASTFactory.NULL);

                    if (this.jp.IsReturnValueRequired)
                        arguments.Add(this.jp.ThisResult);
                    else
                        arguments.Add(ASTFactory.NULL);

                    if (this.jp.IsFormalParametersRequired)
                    {
                        CodeExpressionCollection argExps = this.jp.MakeArgs();
                        CodeArrayInitializerExpression arrayCreator = new CodeArrayInitializerExpression(argExps, false);
                        arguments.Add(new CodeArrayCreationExpression(ASTFactory.SystemObjectArray, "", arrayCreator));
                    }

                    this._JPFactory_MakeJP = new CodeInvocationExpression(ASTFactory.JPFactory_MakeJP,
                        arguments);
                }
                return this._JPFactory_MakeJP;
            }
        }

        private CodeStatement declaration = null;

        /// <summary>
        /// Declares a local of type BrirariaJoinpoint initialized by the call. The same statement
        /// object is returned every time, so adding it to two blocks inserts one shared node.
        /// </summary>
        public CodeStatement Declaration
        {
            get
            {
                if (this.declaration == null)
                {
                    CodeLocalVariableTypeExpression declaringType =
                        new CodeLocalVariableTypeExpression(new CodeTypeReferenceExpression(ASTFactory.BrirariaJoinpoint), "");

                    CodeInitExpression varInit = new CodeInitExpression(this.Name, this.JPFactory_MakeJP);

                    CodeExpressionCollection varInitCollection = new CodeExpressionCollection();
                    varInitCollection.Add(varInit);
                    this.declaration = new CodeLocalVariableDeclarationStatement(declaringType, varInitCollection);
                }
                return this.declaration;
            }
        }

        private CodeStatement assignment = null;

        /// <summary>
        /// Reassigns the existing variable from the same cached call expression that Declaration
        /// uses.
        /// </summary>
        public CodeStatement Assignment
        {
            get
            {
                if (this.assignment == null)
                    this.assignment = new CodeAssignStatement(new CodeIdentifierExpression(this.Name), this.JPFactory_MakeJP);
                return this.assignment;
            }
        }
    }
}
