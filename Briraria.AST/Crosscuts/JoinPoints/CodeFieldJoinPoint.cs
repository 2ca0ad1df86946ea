/*
 * Weaves advice around reads or writes of a field. Weave first turns the field into a property
 * with ASTFactory.FieldClone and stores it in m; this must come first because the subclasses'
 * AccessorStatements reads m. The accessor body then moves into a try block after the before
 * advices, or into a separate method when around advice applies. After advices go into the finally
 * block.
 */
namespace Briraria.AST.Crosscuts.JoinPoints
{
    using System;

    public abstract partial class CodeFieldJoinPoint : CodeJoinPoint
    {
		protected CodeMemberProperty m;
		protected CodeMemberField f;

		protected abstract CodeStatementCollection AccessorStatements
		{
			get;
		}
		private string _UniqueName = "";
		protected string originalJPName = "OriginalFieldJoinPoint";

		/// <summary>
		/// Initializes a new instance of the CodeFieldJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>
		
		public CodeFieldJoinPoint(string Name, CodeMemberField Location)
			:base(Name, Location)
		{
			f = Location;

			// Kind is read while the base constructor runs, which works because the subclasses
			// return constants. A field x gives x_FGET_ followed by its source location text.
			this._UniqueName = Name + "_" + Kind + "_" + f.SourceLocation.ToString();

			this.IsStatic = (Location.Attributes  & MemberAttributes.Static) == MemberAttributes.Static;
			// A static field has no instance, so no target is passed to advice.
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
				return f.Name + "_Briraria_Original";
			}
		}

		public override CodeExpression Signature
		{
			get
			{
				// Builds a call JPFactory.MakeFSig(modifiers text, field name, declaring type,
				// field type) for the generated code.
				CodePrimitiveExpression mod = new CodePrimitiveExpression(this.f.Attributes.ToString());
				CodePrimitiveExpression name = new CodePrimitiveExpression(this.f.Name);
				CodeInvocationExpression decltype = ASTFactory.MakeSystemGetType(ASTFactory.FullName(ASTFactory.EnclosingTypeDeclaration(this.f)));
				CodeExpression ret = ASTFactory.MakeSystemGetType(this.f.Type.ToString());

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

			this.m = ASTFactory.FieldClone(f);

			CodeTryStatement FinallyStatement = ASTFactory.TryFinallyStatement();

			this.AddBeforeAdvices(FinallyStatement.Block.Block);

			if (this.InstanceLevelAround
				|| (TypeLevelAroundCrosscuts != null && TypeLevelAroundCrosscuts.Count > 0))
			{
				// The first read of AccessorClone moves the accessor body into a new method of the
				// enclosing type and empties the accessor. This must happen before the around
				// advices are added.
				CodeMemberMethod temp  = this.AccessorClone;
				this.AddAroundAdvices(FinallyStatement.Block.Block);
			}
			else
			{
				FinallyStatement.Block.Block.AddRange(this.AccessorStatements);
				// The body is moved, not copied: clearing it keeps the statements only inside the
				// try block.
				this.AccessorStatements.Clear();
			}

			// These declarations go into the accessor ahead of the try statement, so they remain
			// in scope in the finally block.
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
				// Built once and cached. A setter clone receives the value parameter through
				// FormalParameters, and f.Parent must be a CodeTypeDeclaration for the cast.
				if(this._AccessorClone == null)
				{
					if(this.IsStatic)
						this._AccessorClone = ASTFactory.Method(OriginalJPName,this.ReturnType,(MemberAttributes.Static | MemberAttributes.Public));
					else
						this._AccessorClone = ASTFactory.Method(OriginalJPName,this.ReturnType,MemberAttributes.Public);

					this._AccessorClone.Parameters.AddRange(this.FormalParameters);
					this._AccessorClone.Parent = f.Parent;

					this._AccessorClone.Statements.AddRange(this.AccessorStatements);
					this.AccessorStatements.Clear();

					((CodeTypeDeclaration)f.Parent).Members.Add(this._AccessorClone);
				}

				return this._AccessorClone;
			}
		}

	}

}
