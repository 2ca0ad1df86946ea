namespace Briraria.Runtime
{
	/// <summary>
	/// One pass through a join point, made by Factory.MakeJP: the static part plus the values of
	/// that pass. Advice reads it as thisJoinPoint; ADP and AroundADP read it to fill the bound
	/// parameters of the methods they call.
	/// </summary>
	public interface IJoinpoint
	{
		/// <summary>
		/// The kind of the static part.
		/// </summary>
		string Kind { get; }

		/// <summary>
		/// The location of the static part; ToString() gives "&lt;fileName&gt;:&lt;line&gt;", the key the
		/// coverage advice writes.
		/// </summary>
		string Location { get; }

		/// <summary>
		/// The executing object, null in static code (binding code 0).
		/// </summary>
		object This { get; }

		/// <summary>
		/// The target of the join point, or null (binding code 1).
		/// </summary>
		object Target { get; }

		/// <summary>
		/// The result of the join point, boxed, or null (binding code 2).
		/// </summary>
		object Result { get; }

		/// <summary>
		/// The arguments of the join point, or null when it has none (binding code 3); around advice
		/// proceeds to the original method with them.
		/// </summary>
		object[] Args { get; }
	}
}
