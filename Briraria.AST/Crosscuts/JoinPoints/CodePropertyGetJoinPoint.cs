namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	/// <summary>
	/// Represents a static join point that refers to a code reference to read a property.
	/// </summary>
	public class CodePropertyGetJoinPoint : CodePropertyJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodePropertyGetJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>

		public CodePropertyGetJoinPoint(string Name,CodeMemberProperty Location )
			:base(Name,Location)
		{
			/*
			 * join point fields.
			 */
			this.ReturnType = Location.Type;
		}

		public override String Kind
		{
			get
			{return "PGET";}
		}

		protected override String OriginalJPName
		{
			get{return p.Name+"_PGet_Accessor_Briraria_Clone";}
		}

		protected override CodeStatementCollection AccessorStatements
		{
			get
			{
				return p.GetAccessor.Statements;
			}
		}

	}
}
