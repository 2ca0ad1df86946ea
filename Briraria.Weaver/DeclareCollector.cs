namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// First pass (types only): gathers declare statements. The tree has no node for them, so the
	/// pass only keeps the collection it shares with the weaver.
	/// </summary>
	public class DeclareCollector : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public DeclareCollector(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks() {}

		protected override void UnRegisterCallBacks() {}
	}
}
