namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// Third pass: applies the declare statements the first pass gathered. The tree has no node for
	/// them, so the pass only keeps its collection.
	/// </summary>
	public class DeclareProcessor : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public DeclareProcessor(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks() {}

		protected override void UnRegisterCallBacks() {}
	}
}
