using System;
using Briraria.AST;

namespace Briraria.Analysis
{
	/// <summary>
	/// Base of every pass over the tree. A pass registers its handlers with the ASTAnnouncer when
	/// it is constructed, and removes them when the walk announces FinishPassVisited, so they
	/// do not fire in later passes.
	/// </summary>
	public abstract class CompilerPass
	{
		protected CompilerPass()
		{
			RegisterCallBacks();
			ASTAnnouncer.FinishPassVisited += new EventHandler(OnFinishPass);
		}

		protected abstract void RegisterCallBacks();

		protected abstract void UnRegisterCallBacks();

		private void OnFinishPass(object sender, EventArgs e)
		{
			ASTAnnouncer.FinishPassVisited -= new EventHandler(OnFinishPass);
			UnRegisterCallBacks();
		}
	}
}
