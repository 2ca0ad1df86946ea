using System;
using System.Collections;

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

		/// <summary>
		/// Gets the user data of this node.
		/// </summary>
		IDictionary UserData
		{
			get;
		}
	}
}
