namespace Briraria.Weaver
{
	using System;
	using Briraria.AST;
	using Briraria.Analysis;

	/// <summary>
	/// Second pass (types only): plans the introductions the first pass gathered. Introductions
	/// carry no content, so there is nothing to apply and the pass only keeps its collection.
	/// </summary>
	public class IntroductionPlanner : CompilerPass
	{
		public CodeTypeMemberCollection Collection;

		public IntroductionPlanner(CodeTypeMemberCollection Collection)
		{
			this.Collection = Collection;
		}

		protected override void RegisterCallBacks() {}

		protected override void UnRegisterCallBacks() {}
	}
}
