namespace Briraria.AST.Crosscuts.JoinPoints
{
	using System;
	/// <summary>
	/// Represents a join point that refers to a code reference to write a field.
	/// </summary>
	public partial class CodeFieldSetJoinPoint : CodeFieldJoinPoint
	{
		/// <summary>
		/// Initializes a new instance of the CodeFieldSetJoinPoint class.
		/// </summary>
		/// <param name="Name">
		/// The identifier of the class.
		/// </param>
		/// <param name="Location">
		/// The location of the code fragment in the source code
		/// </param>
		public CodeFieldSetJoinPoint(string Name,CodeMemberField Location )
			:base(Name,Location)
		{

            // The accessor clone takes the assigned value as a parameter named "value", the name a
            // property setter uses for it.
            CodeParameterDeclarationExpression formalValue = new CodeParameterDeclarationExpression(Location.Type,"value");

			this.FormalParameters.Add(formalValue);
		}

		public override String Kind
		{
			get
			{return "FSET";}
		}

		protected override String OriginalJPName
		{
			get{return f.Name+"_FSet_Accessor_Briraria_Clone";}
		}

		protected override CodeStatementCollection AccessorStatements
		{
			// m is only assigned in Weave, so reading this earlier dereferences null.
			get{ return m.SetAccessor.Statements;}
		}
	}
}
