namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// First pass (types only): gathers every introduction a type declares, directly or inside one
	/// of its roles. A types-only walk announces no members, so the members are read from each
	/// type as it is announced.
	/// </summary>
	public class IntroductionCollector : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public IntroductionCollector(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeTypeDeclarationVisited += new EventHandler(CollectIntroductions);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeTypeDeclarationVisited -= new EventHandler(CollectIntroductions);
		}

		private void CollectIntroductions(Object o, EventArgs e)
		{
			Collect(((CodeTypeDeclaration)o).Members);
		}

		/// <summary>
		/// Roles may nest, so their members are searched the same way.
		/// </summary>
		private void Collect(CodeTypeMemberCollection members)
		{
			foreach(CodeTypeMember member in members)
			{
				if(member is CodeMemberIntroduction)
					Collection.Add(member);
				else if(member is CodeMemberRole)
					Collect(((CodeMemberRole)member).Members);
			}
		}
	}
}
