/*
 * Abstract per-join-point test that CodePointcutDesignator.Match calls after its type filter.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
using System.Collections.Specialized;

namespace Briraria.AST
{
	public abstract partial class CodePattern
	{
		public abstract bool Match(CodeJoinPoint jp);
	}
}
