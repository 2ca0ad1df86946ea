namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// Third pass: gathers every advice member of the program while the tree is walked.
	/// </summary>
	public class AdviceCollector : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public AdviceCollector(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberAdviceVisited += new EventHandler(CollectAdvice);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberAdviceVisited -= new EventHandler(CollectAdvice);
		}

		private void CollectAdvice(Object o, EventArgs e)
		{
			Collection.Add((CodeMemberAdvice)o);
		}
	}
}
