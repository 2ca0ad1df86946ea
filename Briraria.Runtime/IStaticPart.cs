namespace Briraria.Runtime
{
	/// <summary>
	/// The part of a join point that is fixed at weave time: its kind and where it is in the source.
	/// Woven types hold one per join point, made once by Factory.MakeSP.
	/// </summary>
	public interface IStaticPart
	{
		/// <summary>
		/// The kind given to Factory.MakeSP, e.g. "IfStatement".
		/// </summary>
		string Kind { get; }

		/// <summary>
		/// "&lt;fileName&gt;:&lt;line&gt;", the file given to the Factory and the line given to MakeSP.
		/// </summary>
		string Location { get; }
	}
}
