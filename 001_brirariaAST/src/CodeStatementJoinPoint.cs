using System;
namespace Briraria.AST.Crosscuts.JoinPoints
{
	/// <summary>
	/// Wraps the statement as { declarations; try { initializations; join point; before advice;
	/// statement } finally { join point; after advice } }.
	/// </summary>
	public abstract class CodeStatementJoinPoint : CodeJoinPoint
	{
		protected abstract CodeStatement MakeThisJoinPoint();
		
		public CodeStatementJoinPoint(string Name,CodeStatement Location)
		{
			this.Name = Name;
			this.Location = Location;
		}
		protected virtual void AddDeclarations(CodeBlockStatement b)
		{
		}

		protected virtual void AddInitializations(CodeStatementCollection s)
		{
		}

		public override void Weave()
		{
			if(!IsWeavingRequired){return;}
			// Only statements whose parent was recorded under "Parent" are woven; any other
			// statement stays as it is.
			object p = ((CodeStatement)Location).UserData["Parent"];
			
			if(p!=null)
			{
				// Declarations sit outside the try so that both the try and the finally block can
				// read them.
				CodeBlockStatement s = new CodeBlockStatement();

				this.AddDeclarations(s);
				CodeTryStatement tf = CreateTryFinallyStatement();
				s.Block.Add(tf);				

				// Initializations come before the join point snippet, which may read the values
				// they store.
				this.AddInitializations(tf.Block.Block);
				CodeStatement tsjp = this.MakeThisJoinPoint();

				if(this .beforeStatements!=null || this.InstanceLevelBefore)
				{
					tf.Block.Block.Add(tsjp);
				}
				if(this .beforeStatements!=null)
				{
					// Every argument of each advice call is renamed to the join point variable,
					// e.g. Name "N.C.m" gives "N_C_m_thisJoin_Point". An argument that is not an
					// identifier fails the cast.
					string joinpoint = Name.Replace('.','_') +  "_thisJoin_Point" ;
					foreach(CodeExpressionsStatement cs in this.beforeStatements)
					{
						CodeInvocationExpression cie = (CodeInvocationExpression)cs.Expression;
						foreach( CodeExpression c in cie.ArgList)
						{
							((CodeIdentifierExpression)c).Identifier = joinpoint;
						}
					}
					tf.Block.Block.AddRange(this.beforeStatements);
				}

				// The statement runs last in the try, so after advice in the finally still runs
				// when it throws or jumps out.
				tf.Block.Block.Add(Location);
				if(this.afterStatements!=null || this.InstanceLevelAfter)
				{
					// The finally block is a separate scope, so the join point variable is
					// declared again there.
					tf.FinallyBlock.Block.Add(tsjp);
				}
				if(this.afterStatements!=null)
				{
					string joinpoint = Name.Replace('.','_') +  "_thisJoin_Point" ;
					foreach(CodeExpressionsStatement cs in this.afterStatements)
					{
						CodeInvocationExpression cie = (CodeInvocationExpression)cs.Expression;
						foreach( CodeExpression c in cie.ArgList)
						{
							((CodeIdentifierExpression)c).Identifier = joinpoint;
						}
					}
					tf.FinallyBlock.Block.AddRange(this.afterStatements);
				}
				this.ReplaceStatement(p,(CodeStatement)Location ,s);
			}
		}
		protected virtual void ReplaceStatement(object parent,CodeStatement stmt,CodeStatement replacement)
		{
			if(parent is CodeMemberMethod)
			{
				CodeStatementCollection sc = ((CodeMemberMethod)parent).Statements;
				// Inserting first keeps index i valid, and Remove then drops the original, which
				// now sits one place later.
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
				// If and loop bodies are swapped only for a CodeEmbeddedStatement, and a body that
				// is not stmt is left as is.
				CodeEmbeddedStatement es = (CodeEmbeddedStatement)replacement;
				if(parent is CodeIfStatement)
				{
					CodeIfStatement i = (CodeIfStatement)parent;
					if(i.TrueStatements == stmt)
					{
						i.TrueStatements = es;
					}
					else if(i.FalseStatements == stmt)
					{
						i.FalseStatements = es;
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
		private CodeTryStatement CreateTryFinallyStatement()
		{
			CodeBlockStatement s = new CodeBlockStatement();
			CodeBlockStatement t = new CodeBlockStatement();
			CodeTryStatement tsf = new CodeTryStatement(s,t);
			return tsf;
		}
	}
}
