namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	using System.Collections;

	/// <summary>
	/// An ordered list of join points.
	/// </summary>
	public class CodeJoinPointCollection : CollectionBase
	{
		public CodeJoinPointCollection()
		{
		}

		public int Add(CodeJoinPoint jp)
		{
			return List.Add(jp);
		}

		public bool Contains(CodeJoinPoint jp)
		{
			return List.Contains(jp);
		}

		/// <summary>
		/// A new collection holding this one's join points, then those of other that are not
		/// already in it, each in its order. Join points are compared by reference.
		/// </summary>
		public CodeJoinPointCollection Union(CodeJoinPointCollection other)
		{
			CodeJoinPointCollection r = new CodeJoinPointCollection();

			foreach (CodeJoinPoint jp in this)
				r.Add(jp);

			foreach (CodeJoinPoint jp in other)
				if (!r.Contains(jp))
					r.Add(jp);

			return r;
		}
	}
}
