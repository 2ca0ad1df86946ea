using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the statements that may stand as the body of another (C# embedded-statement).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeEmbeddedStatement : CodeStatement
	{
		/// <summary>
		/// Initializes a new instance of CodeEmbeddedStatement.
		/// </summary>
		public CodeEmbeddedStatement() {}

		/// <summary>
		/// Initializes a new instance of CodeEmbeddedStatement at the given location.
		/// </summary>
		/// <param name="location">location in source code</param>
		public CodeEmbeddedStatement(CodeLinePragma location) : base(location) {}
	}
}
