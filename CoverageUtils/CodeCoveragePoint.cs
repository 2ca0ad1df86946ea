namespace CoverageUtils {
	/// <summary>
	/// Represents a Code Coverage point.
	/// </summary>
	public class CodeCoveragePoint {
		/// <summary>
		/// Hit count, raised by one for each matching marker.
		/// </summary>
		public int value;		
		public CodeCoveragePoint(){
			value = 0;
		}
	}
}
