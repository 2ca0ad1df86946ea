namespace Briraria.Runtime
{
	/// <summary>
	/// A list of before or after advice attached to the join points of one object (or of a type,
	/// for static join points). Woven code keeps one in a field per join point and kind; the aspect's
	/// add and remove methods write
	/// <c>f = Briraria.Runtime.ADP.Combine(f, Briraria.Runtime.ADP.Create( this, "advice", type, code, ...));</c>
	/// and the same with Remove; the join point runs <c>if (f != null) f.Invoke(thisJP1);</c>.
	/// Like a delegate, an ADP never changes: Combine and Remove return new lists, null when empty.
	/// </summary>
	public class ADP
	{
		private AdviceElement[] elements;

		private ADP(AdviceElement[] elements)
		{
			this.elements = elements;
		}

		private static ADP Of(AdviceElement[] elements)
		{
			return (elements == null) ? null : new ADP(elements);
		}

		/// <summary>
		/// One element calling method on target, public or not, with one (System.Type, code) pair
		/// per parameter; the codes are 0 this, 1 target, 2 result, 3 args, 4 the join point.
		/// A null Type matches any parameter type.
		/// </summary>
		public static ADP Create(object target, string method, params object[] typeCodePairs)
		{
			return new ADP(new AdviceElement[] { new AdviceElement(target, method, typeCodePairs) });
		}

		/// <summary>
		/// The elements of a, then those of b; either may be null.
		/// </summary>
		public static ADP Combine(ADP a, ADP b)
		{
			return Of(AdviceElement.Concat((a == null) ? null : a.elements, (b == null) ? null : b.elements));
		}

		/// <summary>
		/// source without the last run of elements equal to those of value (same target object and
		/// method name): source itself when there is none, null when nothing is left.
		/// </summary>
		public static ADP Remove(ADP source, ADP value)
		{
			if (source == null || value == null)
				return source;
			AdviceElement[] left = AdviceElement.Without(source.elements, value.elements);
			return (left == source.elements) ? source : Of(left);
		}

		/// <summary>
		/// Calls every element in order for the join point.
		/// </summary>
		public void Invoke(IJoinpoint jp)
		{
			foreach (AdviceElement e in elements)
				e.Call(jp, null);
		}
	}
}
