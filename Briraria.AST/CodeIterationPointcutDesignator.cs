/*
 * Selects loop join points by a kind word: while, for, foreach, dowhile or any. The constructor
 * maps the word to a type code; CheckValidJoinPoint accepts a CodeIterationStatementJoinPoint only
 * when the statement at its Location is the matching loop class, and Match filters a collection
 * with that test alone.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeIterationPointcutDesignator:CodePointcutDesignator
	{
		private const int NONE = 0;
		private const int WHILE = 1;
		private const int FOR = 2;
		private const int FOREACH = 3;
		private const int DOWHILE = 4;
		private const int ANY = 5;

		private int type;

		/// <summary>
		/// Comparison is exact and case-sensitive; for example "While" or "do-while" becomes NONE,
		/// which matches nothing.
		/// </summary>
		public CodeIterationPointcutDesignator(string type)
		{
			if(type == "while")
			{
				this.type = WHILE;
			}
			else if(type =="for")
			{
				this.type = FOR;
			}
            else if(type =="foreach")
			{
				this.type = FOREACH;
			}
			else if(type =="dowhile")
			{
				this.type = DOWHILE;
			}
			else if(type == "any")
			{
				this.type = ANY;
			}
			else
			{
				this.type = NONE;
			}
		}

		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			if(jp is CodeIterationStatementJoinPoint)
			{
				// Each loop class is tested in turn and ANY accepts whichever one Location holds;
				// a for loop checked with type WHILE falls through every branch to false.
				if(jp.Location is CodeWhileStatement)
				{
					if(type==WHILE || type ==ANY)
					{
						return true;
					}
				}
				if(jp.Location is CodeForStatement )
				{
					if(type==FOR || type ==ANY)
					{
						return true;
					}
				}
				if(jp.Location is CodeForEachStatement)
				{
					if(type == FOREACH || type == ANY)
					{
						return true;
					}
				}
				if(jp.Location is CodeDoWhileStatement)
				{
					if(type == DOWHILE || type == ANY)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Overridden because no pattern is set; input order is kept and nonmatching join points
		/// are dropped.
		/// </summary>
		public override CodeJoinPointCollection Match(CodeJoinPointCollection jpc)
		{
			CodeJoinPointCollection cjpc = new CodeJoinPointCollection();
			System.Collections.IEnumerator i = jpc.GetEnumerator();
			while(i.MoveNext())
			{
				CodeJoinPoint jp = (CodeJoinPoint)i.Current;
				if(this.CheckValidJoinPoint(jp))
				{
					cjpc.Add(jp);
				}
			}
			return cjpc;
		}
	}
}
