using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class for selection statements.
	/// Common base for the selection nodes; it adds no members of its own.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeSelectionStatement : CodeEmbeddedStatement
	{
		/// <summary>
		/// Initializes a new instance of CodeSelectionStatement.
		/// </summary>
		public CodeSelectionStatement() : base() {}

		/// <summary>
		/// Initializes a new instance of CodeSelectionStatement with the specified location in source code.
		/// </summary>
		/// <param name="sourceLocation">source code location</param>
		public CodeSelectionStatement(CodeLinePragma sourceLocation) : base(sourceLocation) {}
	}
}
