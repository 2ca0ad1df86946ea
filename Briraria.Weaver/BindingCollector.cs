namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// Third pass: gathers every binding member of the program while the tree is walked.
	/// </summary>
	public class BindingCollector : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public BindingCollector(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberBindingVisited += new EventHandler(CollectBinding);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeMemberBindingVisited -= new EventHandler(CollectBinding);
		}

		private void CollectBinding(Object o, EventArgs e)
		{
			Collection.Add((CodeMemberBinding)o);
		}
	}
}
