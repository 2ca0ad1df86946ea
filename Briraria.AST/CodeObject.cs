using System;

namespace Briraria.AST
{
	/// <summary>
	/// Common interface of every node and node collection of the tree.
	/// </summary>
	public interface CodeObject
	{
		/// <summary>
		/// Gets or sets the node that holds this one.
		/// </summary>
		CodeObject Parent
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the location in source code; never null (CodeLinePragma.Undefined when unknown).
		/// </summary>
		CodeLinePragma SourceLocation
		{
			get;
		}
	}
}
