/*
 * Weaves advice around a property accessor, editing the property p in place rather than cloning
 * anything. Weave wraps the accessor body in a try/finally, with before advices first and after
 * advices in the finally block. When around advice applies, the body first moves into a separate
 * method through AccessorClone. Subclasses choose the getter or setter through AccessorStatements.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
    using System;

    public abstract class CodePropertyJoinPoint : CodeJoinPoint
    {
		protected CodeMemberProperty p;

		protected abstract CodeStatementCollection AccessorStatements
		{
			get;
		}
		private string _UniqueName = "";
		protected string originalJPName = "OriginalPropertyJoinPoint";

		/// <summary>
		/// Initializes a new instance of the CodePropertyJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>
		
		public CodePropertyJoinPoint(string Name, CodeMemberProperty Location)
			:base(Name, Location)
		{
			this.p = Location;

			// Kind is called during construction and must not depend on subclass state. A property
			// P read gives P_PGET_ followed by its source location text.
			this._UniqueName = Name + "_" + Kind + "_" + this.p.SourceLocation.ToString();
			this.IsStatic = (Location.Attributes  & MemberAttributes.Static) == MemberAttributes.Static;
			// Static properties have no instance, so no target is passed to advice.
			this.IsTargetValid = !this.IsStatic;
		}

		public override String UniqueName
		{
			get
			{return this._UniqueName;}
		}

		public override string LocationName
		{
			get
			{
				return p.Name + "_Briraria_Original";
			}
		}

		public override CodeExpression Signature
		{
			get
			{
				// Properties reuse the field signature call, JPFactory.MakeFSig, with the
				// property's modifiers, name, declaring type and type.
				CodePrimitiveExpression mod = new CodePrimitiveExpression(this.p.Attributes.ToString());
				CodePrimitiveExpression name = new CodePrimitiveExpression(this.p.Name);
				CodeInvocationExpression decltype = ASTFactory.MakeSystemGetType(ASTFactory.FullName(ASTFactory.EnclosingTypeDeclaration(this.p)));
				CodeExpression ret = ASTFactory.MakeSystemGetType(this.p.Type.ToString());

				CodeInvocationExpression FSig = new CodeInvocationExpression(
					new CodeIdentifierExpression("JPFactory.MakeFSig"), 
					mod, name, decltype, ret);

				return FSig;
			}
		}

		/// <summary>
		/// Build the CodeExpression that represents this from the join point argument into the advice method 
		/// </summary>
		public override CodeExpression MakeArgTarget() 
		{
			return ASTFactory.THIS;
		}

		public override void Weave()
		{
			if (!this.IsWeavingRequired) return;

			CodeTryStatement FinallyStatement = ASTFactory.TryFinallyStatement();

			this.AddBeforeAdvices(FinallyStatement.Block.Block);

			if (this.InstanceLevelAround
				|| (TypeLevelAroundCrosscuts != null && TypeLevelAroundCrosscuts.Count > 0))
			{
				// The first read of AccessorClone moves the body into a new method and empties the
				// accessor, before the around advices are added.
				CodeMemberMethod temp  = this.AccessorClone;
				this.AddAroundAdvices(FinallyStatement.Block.Block);
			}
			else
			{
				FinallyStatement.Block.Block.AddRange(this.AccessorStatements);
				// Moving the body then clearing it leaves the original statements only inside the
				// try block.
				this.AccessorStatements.Clear();
			}

			// Result and join point declarations precede the try statement, so advice in the
			// finally block can still read them.
			if (IsReturnValueRequired)
				this.AccessorStatements.Add(MakeThisResultDeclarationStatement());

			if (IsImplicitArgumentRequired)
			{	
				this.AccessorStatements.Add(base.ThisJoinPoint.Declaration);
				this.AddStaticJPInfo();
			}

			this.AccessorStatements.Add(FinallyStatement);

			this.AddAfterAdvices(FinallyStatement.FinallyBlock.Block);
		}

		protected override string OriginalJPName{get{return originalJPName;}}

		private CodeMemberMethod _AccessorClone = null;

		protected CodeMemberMethod AccessorClone
		{
			get
			{
				// Created at most once. It is static when the property is, takes FormalParameters
				// (value for a setter), and requires p.Parent to be a CodeTypeDeclaration.
				if(this._AccessorClone == null)
				{
					if(this.IsStatic)
						this._AccessorClone = ASTFactory.Method(OriginalJPName,this.ReturnType,(MemberAttributes.Static | MemberAttributes.Public));
					else
						this._AccessorClone = ASTFactory.Method(OriginalJPName,this.ReturnType,MemberAttributes.Public);

					this._AccessorClone.Parameters.AddRange(this.FormalParameters);
					this._AccessorClone.Parent = p.Parent;

					this._AccessorClone.Statements.AddRange(this.AccessorStatements);
					this.AccessorStatements.Clear();

					((CodeTypeDeclaration)p.Parent).Members.Add(this._AccessorClone);
				}

				return this._AccessorClone;
			}
		}
	}

}
