/*
 * Gathers action members while a compiler pass runs. While the pass is registered, it listens to
 * ASTAnnouncer's action-visited event and appends each announced CodeMemberAction to the
 * collection given at construction. That collection is shared with the caller, so the results show
 * up there directly.
 */
using System;
using Briraria.AST;
using Briraria.Analysis;
using Briraria.Parser;

namespace TestingFramework
{
  public class ActionCollector : CompilerPass
  {
    public CodeTypeMemberCollection Collection;
    public ActionCollector(CodeTypeMemberCollection Collection)
    {
      this.Collection = Collection;
    }

    protected override void RegisterCallBacks()
    {
      ASTAnnouncer.CodeMemberActionVisited += new EventHandler(CollectAction);
    }
 
    protected override void UnRegisterCallBacks()
    {
      // A new delegate still removes the earlier subscription, because .NET delegates compare
      // equal when their target and method match.
      ASTAnnouncer.CodeMemberActionVisited -= new EventHandler(CollectAction);
    }

    private void CollectAction (Object o, EventArgs e) 
    {
      // The event may pass other objects; only CodeMemberAction instances are added, and anything
      // else is ignored.
      if (o is CodeMemberAction)
      {
        Collection.Add((CodeMemberAction)o); 
      }
    }
   
  }

}
