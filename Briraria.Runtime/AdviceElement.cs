using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Briraria.Runtime
{
	/// <summary>
	/// One element of an ADP or AroundADP chain: a method called by reflection on a target. An
	/// advice element fills each parameter by its binding code (0 this, 1 target, 2 result, 3 args,
	/// 4 the join point, 5 the rest of the around chain); the original element, at the end of an
	/// around chain, passes the join point's arguments.
	/// </summary>
	internal class AdviceElement
	{
		private const BindingFlags AnyMethod = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

		private object target;
		private string method;
		private Type type;
		private MethodInfo info;
		private int[] codes;

		/// <summary>
		/// An advice element. typeCodePairs holds (System.Type, int code) per parameter of the method;
		/// a null Type matches any parameter type, so the method is found by name, parameter count
		/// and the types that are given, in the target's type or a base type, public or not.
		/// </summary>
		public AdviceElement(object target, string method, object[] typeCodePairs)
		{
			this.target = target;
			this.method = method;
			int count = typeCodePairs.Length / 2;
			Type[] types = new Type[count];
			codes = new int[count];
			for (int i = 0; i < count; i++)
			{
				types[i] = (Type)typeCodePairs[2 * i];
				codes[i] = (int)typeCodePairs[2 * i + 1];
			}
			for (Type t = target.GetType(); t != null && info == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(AnyMethod))
					if (mi.Name == method && Fits(mi.GetParameters(), types))
					{
						info = mi;
						break;
					}
			if (info == null)
				throw new MissingMethodException(target.GetType().FullName, method);
		}

		/// <summary>
		/// The original element: method on target (null for a static method) of the given type, or
		/// of the target's type when type is null.
		/// </summary>
		public AdviceElement(object target, Type type, string method)
		{
			this.target = target;
			this.method = method;
			this.type = (type != null) ? type : target.GetType();
		}

		private static bool Fits(ParameterInfo[] parameters, Type[] types)
		{
			if (parameters.Length != types.Length)
				return false;
			for (int i = 0; i < types.Length; i++)
				if (types[i] != null && types[i] != parameters[i].ParameterType)
					return false;
			return true;
		}

		/// <summary>
		/// Elements are equal when they call the same method name on the same target object: Remove
		/// is given a new element made like the one Combine was given.
		/// </summary>
		public bool SameAs(AdviceElement other)
		{
			return target == other.target && method == other.method;
		}

		/// <summary>
		/// The elements of a followed by those of b; null stands for no elements.
		/// </summary>
		public static AdviceElement[] Concat(AdviceElement[] a, AdviceElement[] b)
		{
			if (a == null)
				return b;
			if (b == null)
				return a;
			AdviceElement[] all = new AdviceElement[a.Length + b.Length];
			a.CopyTo(all, 0);
			b.CopyTo(all, a.Length);
			return all;
		}

		/// <summary>
		/// The elements of a without the last run equal to b (as Delegate.Remove does); a itself when
		/// there is no such run, null when nothing is left.
		/// </summary>
		public static AdviceElement[] Without(AdviceElement[] a, AdviceElement[] b)
		{
			for (int start = a.Length - b.Length; start >= 0; start--)
			{
				int i = 0;
				while (i < b.Length && a[start + i].SameAs(b[i]))
					i++;
				if (i == b.Length)
				{
					if (a.Length == b.Length)
						return null;
					AdviceElement[] rest = new AdviceElement[a.Length - b.Length];
					Array.Copy(a, 0, rest, 0, start);
					Array.Copy(a, start + b.Length, rest, start, a.Length - start - b.Length);
					return rest;
				}
			}
			return a;
		}

		/// <summary>
		/// Calls the method for the join point; rest is the remainder of an around chain (null in an
		/// ADP). An exception thrown by the called method is rethrown as it is.
		/// </summary>
		public object Call(IJoinpoint jp, AroundADP rest)
		{
			try
			{
				if (info == null)
					return type.InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, target, jp.Args);
				object[] args = new object[codes.Length];
				for (int i = 0; i < codes.Length; i++)
				{
					switch (codes[i])
					{
						case 0: args[i] = jp.This; break;
						case 1: args[i] = jp.Target; break;
						case 2: args[i] = jp.Result; break;
						case 3: args[i] = jp.Args; break;
						case 4: args[i] = jp; break;
						case 5: args[i] = rest; break;
					}
				}
				return info.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
