namespace Briraria.AST.Crosscuts.JoinPoints{
	using System;

	/// <summary>
	/// Join point at a single statement. Weaving replaces the statement with a block whose
	/// try/finally runs the advice around it.
	/// </summary>
	public abstract partial class CodeStatementJoinPoint : CodeJoinPoint
	{
		private CodeTypeMember	EnclosingTypeMember;
		/// <summary>
		/// Initializes a new instance of the CodeStatementJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code statement in the source code
		/// </param>
		public CodeStatementJoinPoint(string Name, CodeStatement Location)
			:base(Name, Location)
		{
			this.EnclosingTypeMember = ASTFactory.EnclosingTypeMember(Location);
			// Static-ness comes from the enclosing member. Inside a static member there is no
			// instance, so there is no target.
			this.IsStatic =(this.EnclosingTypeMember.Attributes & MemberAttributes.Static) == MemberAttributes.Static;
			this.IsTargetValid = !this.IsStatic;
		}

		public override String UniqueName
		{
			get
			{return Name+"_"+this.Kind+"_"+this.Location.SourceLocation.ToString();}
		}

		/// <summary>
		/// Build the CodeExpression that represents this from the join point argument into the advice method 
		/// </summary>
		public override CodeExpression MakeArgTarget() 
		{
			// A statement's target is the instance of its enclosing member, null in a static one.
			return this.IsStatic ? ASTFactory.NULL : ASTFactory.THIS;
		}
		
		/// <summary>
		/// When a pointcut destignator is weaved to a CodeStatementSet, 
		/// this function adds the necessary initializations before the CodeStatement to 
		/// bind the context of the join point to the advice
		/// </summary>
		/// <param name="s">
		/// The set of initializations are added to
		/// </param>
		protected virtual void AddInitializations(CodeStatementCollection s)
		{}

		public override void Weave()
		{
			if (!this.IsWeavingRequired) return;

			// The parent is needed to splice the woven block in place of the statement. Without
			// one, weaving is skipped.
			CodeObject ParentStatements = this.Location.Parent;

			/* 
			 * cannot find the beggining of statment = then return.
			 */
			if(ParentStatements == null) return;


			CodeBlockStatement Weaving = new CodeBlockStatement();

			// The result variable is declared outside the try block so the finally block can read
			// it.
			if (this.IsReturnValueRequired)
				Weaving.Block.Add(MakeThisResultDeclarationStatement());

			CodeTryStatement FinallyStatement = ASTFactory.TryFinallyStatement();
			Weaving.Block.Add(FinallyStatement);

			if (this.IsImplicitArgumentRequired)
			{		
				FinallyStatement.Block.Block.Add(base.ThisJoinPoint.Declaration);
				this.AddStaticJPInfo();
			}		

			this.AddBeforeAdvices(FinallyStatement.Block.Block);
			// Order: before advice first, then the initializations, then the statement itself. A
			// condition stored by the initializations is therefore evaluated after before advice.
			this.AddInitializations(FinallyStatement.Block.Block);
			// The original statement object moves into the try block; no copy is made.
			FinallyStatement.Block.Block.Add((CodeStatement)this.Location);

			if (this.afterStatements != null || this.InstanceLevelAfter)
			{
				// The finally block gets its own declaration, because the one in the try block is
				// out of scope there.
				FinallyStatement.FinallyBlock.Block.Add(base.ThisJoinPoint.Declaration);
				this.AddAfterAdvices(FinallyStatement.FinallyBlock.Block);
			}

			ASTFactory.ReplaceStatement(
				ParentStatements, /* where the code is located in. */
				(CodeStatement)this.Location,/* the point of code (expression, statement, etc...) */
				Weaving);/* the replacing code */
			
		}
	}
}
