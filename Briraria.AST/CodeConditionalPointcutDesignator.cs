/*
 * Selects if and switch statement join points by a kind word given at construction. The word maps
 * to a type code; CheckValidJoinPoint tests the join point's class against it, and Match filters a
 * collection by that test alone, with no pattern.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeConditionalPointcutDesignator : CodePointcutDesignator
	{
		private const int NONE = 0;
		private const int IF = 1;
		private const int SWITCH = 2;
		private const int ANY = 3;

		private int type;

		/// <summary>
		/// Comparison is exact and case-sensitive; any other word, such as "If", maps to NONE,
		/// which matches no join point.
		/// </summary>
		public CodeConditionalPointcutDesignator(string type)
		{
			if(type == "if")
			{
				this.type = IF;
			}
			else if(type == "switch")
			{
				this.type =SWITCH;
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
			// ANY enters both this branch and the switch branch.
			if(type==IF||type==ANY)
			{
				if(jp is CodeIfStatementJoinPoint)
				{
					return true;
				}
			}
			if(type == SWITCH || type==ANY)
			{
				if(jp is CodeSwitchStatementJoinPoint)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Overrides the base collection match because no pattern is assigned; matches keep their
		/// input order and the input is left as it was.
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
