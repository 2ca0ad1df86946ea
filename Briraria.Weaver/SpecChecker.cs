namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.AST.Crosscuts.JoinPoints;
	using Briraria.Analysis;
	using Briraria.Utils;

	/// <summary>
	/// Third pass, run before the collectors: reports the members of an aspect whose modifiers the
	/// aspect does not accept, and the named pointcuts that refer to no pointcut of their type.
	/// </summary>
	public class SpecChecker : CompilerPass
	{
		public SpecChecker()
		{
		}

		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeAspectDeclarationVisited += new EventHandler(CheckModifiers);
			ASTAnnouncer.CodePointcutDesignatorVisited += new EventHandler(CheckNamedPointcut);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeAspectDeclarationVisited -= new EventHandler(CheckModifiers);
			ASTAnnouncer.CodePointcutDesignatorVisited -= new EventHandler(CheckNamedPointcut);
		}

		private void CheckModifiers(Object o, EventArgs e)
		{
			CodeAspectDeclaration aspect = (CodeAspectDeclaration)o;
			CheckModifiers(aspect, aspect.Members);
		}

		/// <summary>
		/// Members of the aspect's roles are checked too, since they end up on the aspect. Nested
		/// types are left to their own declaration.
		/// </summary>
		private void CheckModifiers(CodeAspectDeclaration aspect, CodeTypeMemberCollection members)
		{
			foreach(CodeTypeMember member in members)
			{
				if(member is CodeMemberRole)
					CheckModifiers(aspect, ((CodeMemberRole)member).Members);
				else if(!(member is CodeTypeDeclaration) && !aspect.IsValidModifier(member.Attributes, true))
					Report.Error(-401, member.SourceLocation.FileName, member.SourceLocation.LineNumber,
						"The modifiers of '" + member.Name + "' are not valid in aspect '" + aspect.Name + "'");
			}
		}

		/// <summary>
		/// Matching an empty collection makes the designator look its pointcut up, without
		/// matching anything.
		/// </summary>
		private void CheckNamedPointcut(Object o, EventArgs e)
		{
			if(!(o is CodeNamedPointcutDesignator))
				return;

			CodeNamedPointcutDesignator named = (CodeNamedPointcutDesignator)o;
			named.Match(new CodeJoinPointCollection());
			if(named.PointcutRef == null)
			{
				CodeTypeMember member = ASTFactory.EnclosingTypeMember(named);
				Report.Error(-402, member.SourceLocation.FileName, member.SourceLocation.LineNumber,
					"The pointcut '" + named.Name + "' is not declared in the enclosing type");
			}
		}
	}
}
