namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.AST.Crosscuts.JoinPoints;
	using Briraria.Analysis;

	/// <summary>
	/// Third pass: builds the program's join points, in the order the walk meets them, each named
	/// by ASTFactory.FullName of its node. Code inside aspects and advice bodies, members without a
	/// body, members of enums and interfaces, and constant or read-only fields give none.
	/// </summary>
	public class JoinPointCollector : CompilerPass
	{
		public CodeJoinPointCollection Collection;

		public JoinPointCollector(CodeJoinPointCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberMethodVisited += new EventHandler(CollectExecution);
			ASTAnnouncer.CodeConstructorVisited += new EventHandler(CollectObjectInitialization);
			ASTAnnouncer.CodeTypeConstructorVisited += new EventHandler(CollectStaticInitialization);
			ASTAnnouncer.CodeMemberFieldVisited += new EventHandler(CollectField);
			ASTAnnouncer.CodeMemberPropertyVisited += new EventHandler(CollectProperty);
			ASTAnnouncer.CodeIfStatementVisited += new EventHandler(CollectIf);
			ASTAnnouncer.CodeSwitchStatementVisited += new EventHandler(CollectSwitch);
			ASTAnnouncer.CodeWhileStatementVisited += new EventHandler(CollectIteration);
			ASTAnnouncer.CodeDoWhileStatementVisited += new EventHandler(CollectIteration);
			ASTAnnouncer.CodeForStatementVisited += new EventHandler(CollectIteration);
			ASTAnnouncer.CodeForEachStatementVisited += new EventHandler(CollectIteration);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberMethodVisited -= new EventHandler(CollectExecution);
			ASTAnnouncer.CodeConstructorVisited -= new EventHandler(CollectObjectInitialization);
			ASTAnnouncer.CodeTypeConstructorVisited -= new EventHandler(CollectStaticInitialization);
			ASTAnnouncer.CodeMemberFieldVisited -= new EventHandler(CollectField);
			ASTAnnouncer.CodeMemberPropertyVisited -= new EventHandler(CollectProperty);
			ASTAnnouncer.CodeIfStatementVisited -= new EventHandler(CollectIf);
			ASTAnnouncer.CodeSwitchStatementVisited -= new EventHandler(CollectSwitch);
			ASTAnnouncer.CodeWhileStatementVisited -= new EventHandler(CollectIteration);
			ASTAnnouncer.CodeDoWhileStatementVisited -= new EventHandler(CollectIteration);
			ASTAnnouncer.CodeForStatementVisited -= new EventHandler(CollectIteration);
			ASTAnnouncer.CodeForEachStatementVisited -= new EventHandler(CollectIteration);
		}

		private void CollectExecution(Object o, EventArgs e)
		{
			CodeMemberMethod m = (CodeMemberMethod)o;
			if(IsWoven(m))
				Collection.Add(new CodeExecutionJoinPoint(ASTFactory.FullName(m), m));
		}

		private void CollectObjectInitialization(Object o, EventArgs e)
		{
			CodeConstructor c = (CodeConstructor)o;
			if(IsWoven(c))
				Collection.Add(new CodeObjectInitializationJoinPoint(ASTFactory.FullName(c), c));
		}

		private void CollectStaticInitialization(Object o, EventArgs e)
		{
			CodeTypeConstructor c = (CodeTypeConstructor)o;
			if(IsWoven(c))
				Collection.Add(new CodeStaticInitializationJoinPoint(ASTFactory.FullName(c), c));
		}

		/// <summary>
		/// Weaving puts a property in place of the field, which a constant or read-only field
		/// cannot take.
		/// </summary>
		private void CollectField(Object o, EventArgs e)
		{
			CodeMemberField f = (CodeMemberField)o;
			if(IsWoven(f) && (f.Attributes & (MemberAttributes.Const | MemberAttributes.ReadOnly)) == 0)
			{
				Collection.Add(new CodeFieldGetJoinPoint(ASTFactory.FullName(f), f));
				Collection.Add(new CodeFieldSetJoinPoint(ASTFactory.FullName(f), f));
			}
		}

		private void CollectProperty(Object o, EventArgs e)
		{
			CodeMemberProperty p = (CodeMemberProperty)o;
			if(!IsWoven(p))
				return;
			if(p.HasGet)
				Collection.Add(new CodePropertyGetJoinPoint(ASTFactory.FullName(p), p));
			if(p.HasSet)
				Collection.Add(new CodePropertySetJoinPoint(ASTFactory.FullName(p), p));
		}

		private void CollectIf(Object o, EventArgs e)
		{
			CodeIfStatement s = (CodeIfStatement)o;
			if(IsWoven(s))
				Collection.Add(new CodeIfStatementJoinPoint(ASTFactory.FullName(s), s));
		}

		private void CollectSwitch(Object o, EventArgs e)
		{
			CodeSwitchStatement s = (CodeSwitchStatement)o;
			if(IsWoven(s))
				Collection.Add(new CodeSwitchStatementJoinPoint(ASTFactory.FullName(s), s));
		}

		private void CollectIteration(Object o, EventArgs e)
		{
			CodeIterationsStatement s = (CodeIterationsStatement)o;
			if(IsWoven(s))
				Collection.Add(new CodeIterationStatementJoinPoint(ASTFactory.FullName(s), s));
		}

		/// <summary>
		/// A member gets join points unless it has no body or lies in an aspect (at any depth), an
		/// enum or an interface.
		/// </summary>
		private bool IsWoven(CodeTypeMember member)
		{
			if((member.Attributes & (MemberAttributes.Abstract | MemberAttributes.External)) != 0)
				return false;

			for(CodeObject p = member.Parent; p != null; p = p.Parent)
				if(p is CodeAspectDeclaration)
					return false;

			CodeTypeDeclaration ctd = ASTFactory.EnclosingTypeDeclaration(member);
			return ctd != null && !ctd.IsEnum && !ctd.IsInterface;
		}

		/// <summary>
		/// A statement gets a join point when its member does, unless the member is an advice (its
		/// body is walked too), or the statement is the single body of a labeled, lock or using
		/// statement, where weaving could not put the woven block in its place.
		/// </summary>
		private bool IsWoven(CodeStatement s)
		{
			if(s.Parent is CodeLabeledStatement || s.Parent is CodeLockStatement || s.Parent is CodeUsingStatement)
				return false;

			CodeTypeMember member = ASTFactory.EnclosingTypeMember(s);
			return member != null && !(member is CodeMemberAdvice) && IsWoven(member);
		}
	}
}
