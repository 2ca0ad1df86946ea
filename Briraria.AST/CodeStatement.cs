using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the statements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeStatement : CodeObjectBase
	{
		/// <summary>
		/// Initializes a new instance of CodeStatement.
		/// </summary>
		public CodeStatement() {}

		/// <summary>
		/// Initializes a new instance of CodeStatement at the given location.
		/// </summary>
		/// <param name="location">location in source code</param>
		public CodeStatement(CodeLinePragma location) : base(location) {}
	}
}
