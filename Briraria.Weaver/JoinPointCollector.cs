namespace Briraria.Weaver
{
	using System;
	using System.Collections;
	using Briraria.AST;
	using Briraria.AST.Crosscuts.JoinPoints;
	using Briraria.Analysis;

	/// <summary>
	/// Third pass: builds the program's join points, in the order the walk meets them, each named
	/// by ASTFactory.FullName of its node. Code inside aspects and advice bodies, members without a
	/// body, members of enums and interfaces, and constant or read-only fields give none; nor do a
	/// struct's fields and constructors, constructors that assign a read-only field, and fields
	/// passed as ref or out from any class, which weaving could not change and keep compiling.
	/// </summary>
	public class JoinPointCollector : CompilerPass
	{
		public CodeJoinPointCollection Collection;

		/// <summary>
		/// The members whose join points are dropped when the walk ends: constructors that assign
		/// a read-only field, fields that their type's code passes as ref or out.
		/// </summary>
		private ArrayList excluded = new ArrayList();

		/// <summary>
		/// The names of the fields passed as ref or out through an object or type (x.name), whose
		/// type the walk does not know: every field of such a name is dropped.
		/// </summary>
		private ArrayList referenced = new ArrayList();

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
			ASTAnnouncer.CodeBinaryOperatorExpressionVisited += new EventHandler(CheckAssignment);
			ASTAnnouncer.CodeDirectionExpressionVisited += new EventHandler(CheckDirection);
			ASTAnnouncer.FinishPassVisited += new EventHandler(DropExcluded);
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
			ASTAnnouncer.CodeBinaryOperatorExpressionVisited -= new EventHandler(CheckAssignment);
			ASTAnnouncer.CodeDirectionExpressionVisited -= new EventHandler(CheckDirection);
			ASTAnnouncer.FinishPassVisited -= new EventHandler(DropExcluded);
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
			if(IsWoven(c) && !InStruct(c))
				Collection.Add(new CodeObjectInitializationJoinPoint(ASTFactory.FullName(c), c));
		}

		private void CollectStaticInitialization(Object o, EventArgs e)
		{
			CodeTypeConstructor c = (CodeTypeConstructor)o;
			if(IsWoven(c) && !InStruct(c))
				Collection.Add(new CodeStaticInitializationJoinPoint(ASTFactory.FullName(c), c));
		}

		/// <summary>
		/// Weaving puts a property in place of the field, which a constant or read-only field
		/// cannot take, nor a struct's constructor, which must assign the fields themselves.
		/// </summary>
		private void CollectField(Object o, EventArgs e)
		{
			CodeMemberField f = (CodeMemberField)o;
			if(IsWoven(f) && !InStruct(f) && (f.Attributes & (MemberAttributes.Const | MemberAttributes.ReadOnly)) == 0)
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
		/// An assignment to a read-only field in a constructor keeps the constructor unwoven, as
		/// weaving moves the constructor's body into a method.
		/// </summary>
		private void CheckAssignment(Object o, EventArgs e)
		{
			CodeBinaryOperatorExpression b = (CodeBinaryOperatorExpression)o;
			// The compound assignments follow AddAssignment in CodeBinaryOperatorType.
			if(b.Operator == CodeBinaryOperatorType.Assign || b.Operator >= CodeBinaryOperatorType.AddAssignment)
				Exclude(b.Left, false);
		}

		private void CheckDirection(Object o, EventArgs e)
		{
			Exclude(((CodeDirectionExpression)o).Expression, true);
		}

		/// <summary>
		/// When target names a field of the enclosing type (name, Type.name, x.name), excludes the
		/// constructor it is written in if the field is read-only, else, when it is passed as ref
		/// or out, the field, which weaving would make a property. A field passed as ref or out
		/// through an object or type (x.name) may lie in any class, so its name is kept.
		/// </summary>
		private void Exclude(CodeExpression target, bool byReference)
		{
			string name;
			bool qualified;
			if(target is CodeFieldReferenceExpression)
			{
				name = ((CodeFieldReferenceExpression)target).FieldName;
				qualified = !(((CodeFieldReferenceExpression)target).TargetObject is CodeThisReferenceExpression);
			}
			else if(target is CodeIdentifierExpression)
			{
				name = ((CodeIdentifierExpression)target).Identifier;
				qualified = name.IndexOf('.') >= 0;
			}
			else
				return;
			name = name.Substring(name.LastIndexOf('.') + 1);
			if(byReference && qualified)
				referenced.Add(name);

			CodeTypeDeclaration ctd = ASTFactory.EnclosingTypeDeclaration(target);
			if(ctd == null)
				return;
			CodeTypeMember member = ASTFactory.EnclosingTypeMember(target);
			foreach(CodeTypeMember f in ctd.Members)
			{
				if(!(f is CodeMemberField) || f.Name != name)
					continue;
				if((f.Attributes & MemberAttributes.ReadOnly) == 0)
				{
					if(byReference)
						excluded.Add(f);
				}
				else if(member is CodeConstructor || member is CodeTypeConstructor)
					excluded.Add(member);
			}
		}

		private void DropExcluded(Object o, EventArgs e)
		{
			int i = 0;
			foreach(CodeJoinPoint jp in new ArrayList(Collection))
			{
				if(excluded.Contains(jp.Location) || (jp.Location is CodeMemberField && referenced.Contains(((CodeMemberField)jp.Location).Name)))
					Collection.RemoveAt(i);
				else
					i++;
			}
		}

		private static bool InStruct(CodeTypeMember member)
		{
			return ASTFactory.EnclosingTypeDeclaration(member).IsStruct;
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
