namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	/// <summary>
	/// Represents a static join point that refers to a code reference to read a field.
	/// </summary>
	public partial class CodeFieldGetJoinPoint : CodeFieldJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodeFieldGetJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>

		public CodeFieldGetJoinPoint(string Name,CodeMemberField Location )
			:base(Name,Location)
		{
			/*
			 * join point fields.
			 */
			this.ReturnType = Location.Type;
		}

		/// <summary>
		/// "FGET" becomes part of UniqueName, which the base constructor builds before this
		/// constructor body runs.
		/// </summary>
		public override String Kind
		{
			get
			{return "FGET";}
		}

		protected override String OriginalJPName
		{
			get{return f.Name+"_FGet_Accessor_Briraria_Clone";}
		}

		protected override CodeStatementCollection AccessorStatements
		{
			get
			{
				// This reads the getter of the clone m, so it is only usable after Weave has set
				// m.
				return m.GetAccessor.Statements;
			}
		}

	}
}
