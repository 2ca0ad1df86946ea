using System;
using System.Reflection;

namespace Briraria.Runtime
{
	/// <summary>
	/// An around chain: advice elements ending in the original. Woven code builds
	/// <c>AroundADP.Combine(AroundADP.Create(aspect, "advice", type, code, ...), field, AroundADP.CreateOriginal(this, type, "M_Briraria_Original"))</c>
	/// and runs it with Invoke; each around advice gets the rest of the chain as its
	/// <c>Briraria.Runtime.AroundADP adp</c> parameter (code 5) and proceeds with adp.Invoke(thisJoinPoint).
	/// Like a delegate, an AroundADP never changes: Combine and Remove return new chains, null when empty.
	/// </summary>
	public class AroundADP
	{
		private AdviceElement[] elements;

		private AroundADP(AdviceElement[] elements)
		{
			this.elements = elements;
		}

		private static AroundADP Of(AdviceElement[] elements)
		{
			return (elements == null) ? null : new AroundADP(elements);
		}

		/// <summary>
		/// One element calling method on target, public or not, with one (System.Type, code) pair
		/// per parameter; the codes are 0 this, 1 target, 2 result, 3 args, 4 the join point, 5 the
		/// rest of the chain. A null Type matches any parameter type.
		/// </summary>
		public static AroundADP Create(object target, string method, params object[] typeCodePairs)
		{
			return new AroundADP(new AdviceElement[] { new AdviceElement(target, method, typeCodePairs) });
		}

		/// <summary>
		/// The last element of a chain: calls method of type on target (null when static) with the
		/// join point's arguments; type may be null for an instance method.
		/// </summary>
		public static AroundADP CreateOriginal(object target, Type type, string method)
		{
			return new AroundADP(new AdviceElement[] { new AdviceElement(target, type, method) });
		}

		/// <summary>
		/// The elements of the chains in order; null chains are skipped.
		/// </summary>
		public static AroundADP Combine(params AroundADP[] chains)
		{
			AdviceElement[] all = null;
			foreach (AroundADP c in chains)
				if (c != null)
					all = AdviceElement.Concat(all, c.elements);
			return Of(all);
		}

		/// <summary>
		/// source without the last run of elements equal to those of value (same target object and
		/// method name): source itself when there is none, null when nothing is left.
		/// </summary>
		public static AroundADP Remove(AroundADP source, AroundADP value)
		{
			if (source == null || value == null)
				return source;
			AdviceElement[] left = AdviceElement.Without(source.elements, value.elements);
			return (left == source.elements) ? source : Of(left);
		}

		/// <summary>
		/// Calls the first element with the rest of the chain; returns what it returns (null for void).
		/// </summary>
		public object Invoke(IJoinpoint jp)
		{
			AroundADP rest = null;
			if (elements.Length > 1)
			{
				AdviceElement[] tail = new AdviceElement[elements.Length - 1];
				Array.Copy(elements, 1, tail, 0, tail.Length);
				rest = new AroundADP(tail);
			}
			return elements[0].Call(jp, rest);
		}

		/// <summary>
		/// The type of the given full name in any loaded assembly, or null: System.Type.GetType called
		/// from this library sees only it and mscorlib, not the woven assembly.
		/// </summary>
		public static Type LookUpType(string fullName)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(fullName);
				if (t != null)
					return t;
			}
			return null;
		}
	}
}
