/*
 * Shared helpers for statement join points: subclasses supply the join point snippet and any
 * declarations, and ReplaceStatement swaps a statement for its replacement inside whatever holds
 * it. Collection parents are edited by index; if and loop statements have their single-statement
 * slot reassigned.
 */
using System;
namespace Briraria.AST.Crosscuts.JoinPoints
{
	/// <summary>
	/// Helpers of the earlier snippet weaving, which wrapped the statement as { declarations; try
	/// { initializations; join point; before advice; statement } finally { join point; after
	/// advice } }. Weave (in the Crosscuts part) does not call them.
	/// </summary>
	public abstract partial class CodeStatementJoinPoint : CodeJoinPoint
	{
		/// <summary>
		/// Returns the statement that constructs the runtime join point object; each subclass emits
		/// its own snippet text.
		/// </summary>
		protected abstract CodeStatement MakeThisJoinPoint();
		
		/// <summary>
		/// The default adds nothing; the if and switch subclasses add a result variable.
		/// </summary>
		protected virtual void AddDeclarations(CodeBlockStatement b)
		{
		}

		protected virtual void ReplaceStatement(object parent,CodeStatement stmt,CodeStatement replacement)
		{
			if(parent is CodeMemberMethod)
			{
				CodeStatementCollection sc = ((CodeMemberMethod)parent).Statements;
				// Insert runs before Remove so the replacement takes the original statement's
				// position.
				int i = sc.IndexOf(stmt);
				sc.Insert(i, replacement);
				sc.Remove(stmt);
			}
			else if(parent is CodeBlockStatement)
			{
				CodeStatementCollection sc = ((CodeBlockStatement)parent).Block;
				int i = sc.IndexOf(stmt);
				sc.Insert(i, replacement);
				sc.Remove(stmt);
			}
			else if(parent is CodeSwitchSection)
			{
				CodeStatementCollection sc = ((CodeSwitchSection)parent).StatementCollection;
				int i = sc.IndexOf(stmt);
				sc.Insert(i, replacement);
				sc.Remove(stmt);
			}
			else if(parent is CodeStatementCollection)
			{
				CodeStatementCollection sc = (CodeStatementCollection)parent;
				int i = sc.IndexOf(stmt);
				sc.Insert(i, replacement);
				sc.Remove(stmt);
			}
			else if(replacement is CodeEmbeddedStatement)
			{
				CodeEmbeddedStatement es = (CodeEmbeddedStatement)replacement;
				if(parent is CodeIfStatement)
				{
					CodeIfStatement ifStatement = (CodeIfStatement)parent;
					// The slot equal to stmt is replaced; if neither branch equals it, nothing
					// changes.
					if(ifStatement.TrueStatements == stmt)
					{
						ifStatement.TrueStatements = es;
					}
					else if(ifStatement.FalseStatements == stmt)
					{
						ifStatement.FalseStatements = es;
					}
				}
				else if(parent is CodeWhileStatement)
				{
					CodeWhileStatement ws = (CodeWhileStatement)parent;
					if(ws.Statement == stmt)
					{
						ws.Statement = es;
					}
				}
				else if(parent is CodeDoWhileStatement)
				{
					CodeDoWhileStatement ws = (CodeDoWhileStatement)parent;
					if(ws.Statement  == stmt)
					{
						ws.Statement = es;
					}
				}
				else if(parent is CodeForStatement)
				{
					CodeForStatement fs = (CodeForStatement)parent;
					if(fs.Statements == stmt)
					{
						fs.Statements = es;
					}
				}
				else if(parent is CodeForEachStatement)
				{
					CodeForEachStatement fs = (CodeForEachStatement)parent;
					if(fs.Statements == stmt)
					{
						fs.Statements = es;
					}
				}
			}
		}
		/// <summary>
		/// Returns a try statement built over two new empty blocks.
		/// </summary>
		private CodeTryStatement CreateTryFinallyStatement()
		{
			CodeBlockStatement s = new CodeBlockStatement();
			CodeBlockStatement t = new CodeBlockStatement();
			return new CodeTryStatement(s,t);
		}
	}
}
