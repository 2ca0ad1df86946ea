/*
 * Holds a join point's kind and a location string built once, when it is constructed.
 */
namespace Briraria.Runtime
{
	/// <summary>
	/// The static part Factory.MakeSP returns.
	/// </summary>
	internal class StaticPart : IStaticPart
	{
		private string kind;
		private string location;

		public StaticPart(string kind, string fileName, int line)
		{
			this.kind = kind;
			this.location = fileName + ":" + line;
		}

		public string Kind
		{
			get { return kind; }
		}

		public string Location
		{
			get { return location; }
		}
	}
}
