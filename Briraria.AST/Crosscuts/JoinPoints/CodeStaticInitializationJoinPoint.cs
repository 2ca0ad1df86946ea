/*
 * Join point for a type's static constructor, named Name_static_initialization with no parameter
 * suffix, since a type has at most one static constructor.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
    using System;
    public class CodeStaticInitializationJoinPoint : CodeExecutionJoinPoint
    {
        public CodeStaticInitializationJoinPoint(string Name, CodeTypeConstructor Location)
            : base(Name, Location)
        {
            // Kind is read during construction, which works because it returns a constant.
            this._UniqueName = Name + "_" + Kind;
        }

        public override string Kind
        {
            get { return "static_initialization"; }
        }

        private string _UniqueName;

        public override string UniqueName
        {
            get
            {
                return this._UniqueName;
            }
        }

        public override CodeExpression Signature
        {
            get
            {
                // Builds the same JPFactory.MakeCSig call as object initialization: the modifiers
                // text, name and declaring type of m, then parallel arrays of parameter types and
                // names from one loop. The arrays stay empty when there are no parameters.
                CodePrimitiveExpression mod = new CodePrimitiveExpression(this.m.Attributes.ToString());
                CodePrimitiveExpression name = new CodePrimitiveExpression(this.m.Name);
                CodeInvocationExpression decltype = ASTFactory.MakeSystemGetType(ASTFactory.FullName(ASTFactory.EnclosingTypeDeclaration(this.m)));

                CodeExpressionCollection atypes = new CodeExpressionCollection();
                CodeExpressionCollection anames = new CodeExpressionCollection();

                foreach (CodeParameterDeclarationExpression e in this.m.Parameters)
                {
                    atypes.Add(ASTFactory.MakeSystemGetType(e.Type.ToString()));
                    anames.Add(new CodePrimitiveExpression(e.Name));
                }

                CodeArrayCreateExpression arr_atypes = new CodeArrayCreateExpression("System.Type", atypes);
                CodeArrayCreateExpression arr_anames = new CodeArrayCreateExpression("System.String", anames);

                CodeInvocationExpression CSig = new CodeInvocationExpression(
                    new CodeIdentifierExpression("JPFactory.MakeCSig"),
                    mod, name, decltype, arr_atypes, arr_anames);

                return CSig;
            }
        }

    }
}
