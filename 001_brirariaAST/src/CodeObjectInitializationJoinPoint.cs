namespace Briraria.AST.Crosscuts.JoinPoints
{
	public class CodeObjectInitializationJoinPoint:CodeJoinPoint
	{
		public CodeObjectInitializationJoinPoint(string Name,CodeConstructor Location)
		{
			this.Name = Name;
			this.Location = Location;
		}
		public override string Kind
		{
			get
			{
				return "OBJECT_INITIALIZATION";
			}
		}
		/// <summary>
		/// Weaving leaves the constructor unchanged.
		/// </summary>
		public override void Weave()
		{
		}
	}
}
