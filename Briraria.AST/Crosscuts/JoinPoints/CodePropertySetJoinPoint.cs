namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	/// <summary>
	/// Represents a join point that refers to a code reference to write a property.
	/// </summary>
	public class CodePropertySetJoinPoint : CodePropertyJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodePropertySetJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>
		public CodePropertySetJoinPoint(string Name,CodeMemberProperty Location )
			:base(Name,Location)
		{
			CodeParameterDeclarationExpression formalValue = new CodeParameterDeclarationExpression(Location.Type, "value");

			this.FormalParameters.Add(formalValue);
		}

		public override String Kind
		{
			get
			{return "PSET";}
		}

		protected override String OriginalJPName
		{
			get{return p.Name+"_PSet_Accessor_Briraria_Clone";}
		}

		protected override CodeStatementCollection AccessorStatements
		{
			get{ return p.SetAccessor.Statements;}
		}
	}
}
