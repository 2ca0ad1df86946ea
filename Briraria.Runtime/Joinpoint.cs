/*
 * Holds one pass through a join point: Kind and Location come from the shared static part, while
 * This, Target, Result and Args return the values given to the constructor.
 */
namespace Briraria.Runtime
{
	/// <summary>
	/// The join point Factory.MakeJP returns.
	/// </summary>
	internal class Joinpoint : IJoinpoint
	{
		private IStaticPart staticPart;
		private object _this;
		private object target;
		private object result;
		private object[] args;

		public Joinpoint(IStaticPart staticPart, object _this, object target, object result, object[] args)
		{
			this.staticPart = staticPart;
			this._this = _this;
			this.target = target;
			this.result = result;
			this.args = args;
		}

		public string Kind
		{
			get { return staticPart.Kind; }
		}

		public string Location
		{
			get { return staticPart.Location; }
		}

		public object This
		{
			get { return _this; }
		}

		public object Target
		{
			get { return target; }
		}

		public object Result
		{
			get { return result; }
		}

		/// <summary>
		/// Returns the same array the constructor got, so advice that changes its elements changes
		/// what later readers see.
		/// </summary>
		public object[] Args
		{
			get { return args; }
		}
	}
}
