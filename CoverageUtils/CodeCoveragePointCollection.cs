using System;
using System.Collections;

namespace CoverageUtils{

/// <summary>
/// Represents a Collection with Name value pairs
/// </summary>
	public class CodeCoveragePointCollection : Hashtable {
		/// <summary>
		/// Starts the point at zero hits; a joinpoint already present makes Hashtable throw
		/// ArgumentException.
		/// </summary>
		public void Add(String joinpoint){
			base.Add(joinpoint, new CodeCoveragePoint());
		}
		// Check if collection contains a joinpoint
		public CodeCoveragePoint Contains(String joinpoint){
			if(base.Contains(joinpoint)) {
				return (CodeCoveragePoint) this[joinpoint];
			}
            return null;
		}

	}
}
