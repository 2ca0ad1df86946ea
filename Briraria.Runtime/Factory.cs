using System;

namespace Briraria.Runtime
{
	/// <summary>
	/// Makes the static parts and join points of one woven type. Each woven type holds
	/// <c>static Briraria.Runtime.Factory JPFactory = new Briraria.Runtime.Factory("C.cs", System.Type.GetType("N.C"));</c>
	/// and one <c>JPFactory.MakeSP(...)</c> field per join point.
	/// </summary>
	public class Factory
	{
		private string fileName;

		/// <summary>
		/// The type is printed as System.Type.GetType("N.C") in the woven assembly and may be null
		/// (nested types, types the woven assembly cannot see); nothing reads it.
		/// </summary>
		public Factory(string fileName, Type type)
		{
			this.fileName = fileName;
		}

		/// <summary>
		/// The static part of a join point of the given kind at the given line of this factory's file.
		/// The signature (MakeFSig, MakeCSig or null) is not read.
		/// </summary>
		public IStaticPart MakeSP(string kind, object signature, int line)
		{
			return new StaticPart(kind, fileName, line);
		}

		/// <summary>
		/// The signature of a field or property join point; the types may be null. Nothing reads it.
		/// </summary>
		public object MakeFSig(string modifiers, string name, Type declaringType, Type fieldType)
		{
			return modifiers + " " + fieldType + " " + declaringType + "." + name;
		}

		/// <summary>
		/// The signature of an object or static initialization join point; the types may be null.
		/// Nothing reads it.
		/// </summary>
		public object MakeCSig(string modifiers, string name, Type declaringType, Type[] parameterTypes, string[] parameterNames)
		{
			return modifiers + " " + declaringType + "." + name + "(" + String.Join(", ", parameterNames) + ")";
		}

		/// <summary>
		/// A join point without arguments; result is the join point's typed result local, boxed.
		/// </summary>
		public static IJoinpoint MakeJP(IStaticPart sp, object _this, object target, object result)
		{
			return new Joinpoint(sp, _this, target, result, null);
		}

		/// <summary>
		/// A join point with the values of its formal parameters, in order.
		/// </summary>
		public static IJoinpoint MakeJP(IStaticPart sp, object _this, object target, object result, object[] args)
		{
			return new Joinpoint(sp, _this, target, result, args);
		}
	}
}
