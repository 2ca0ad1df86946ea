/*
 * Join point for a constructor run, named by its parameter types so that overloads get distinct
 * names, and described at runtime through JPFactory.MakeCSig.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	public partial class CodeObjectInitializationJoinPoint : CodeExecutionJoinPoint
	{
		public CodeObjectInitializationJoinPoint(string Name,CodeConstructor Location )
			:base(Name,Location)
		{
			// The name is Name_object_initialization plus one _BaseType per parameter. An array
			// parameter also appends its element type's BaseType and one [] per rank, so rank 2
			// adds [][]. With no parameters the name stays Name_object_initialization.
			this._UniqueName = Name + "_" + Kind;
			int c ;
			foreach(CodeParameterDeclarationExpression a in Location.Parameters)
			{
				this._UniqueName += "_" + a.Type.BaseType;
				if (a.Type.ArrayElementType != null)
				{
					this._UniqueName += a.Type.ArrayElementType.BaseType;
					for(c = 0; c < a.Type.ArrayRank; c++) this._UniqueName += "[]";
				}
			}
		}
		
		public override String Kind
		{ 
			get{ return "object_initialization";}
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
				// Passes the modifiers text, name and declaring type of m, then two arrays filled
				// in one loop, so the i-th type and the i-th name belong to the same parameter.
				CodePrimitiveExpression mod = new CodePrimitiveExpression(this.m.Attributes.ToString());
				CodePrimitiveExpression name = new CodePrimitiveExpression(this.m.Name);
				CodeInvocationExpression decltype = ASTFactory.MakeSystemGetType(ASTFactory.FullName(ASTFactory.EnclosingTypeDeclaration(this.m)));
			
				CodeExpressionCollection atypes = new CodeExpressionCollection();
				CodeExpressionCollection anames = new CodeExpressionCollection();
				foreach(CodeParameterDeclarationExpression e in this.m.Parameters)
				{
					atypes.Add(ASTFactory.MakeSystemGetType(e.Type.ToString()));
					anames.Add(new CodePrimitiveExpression(e.Name));
				}
				CodeArrayCreateExpression arr_atypes = new CodeArrayCreateExpression("System.Type",atypes);
				CodeArrayCreateExpression arr_anames = new CodeArrayCreateExpression("System.String",anames);

				CodeInvocationExpression CSig = new CodeInvocationExpression(
					new CodeIdentifierExpression("JPFactory.MakeCSig"), 
					mod, name, decltype, arr_atypes, arr_anames);
				return CSig;
			}
		}
	}
}
