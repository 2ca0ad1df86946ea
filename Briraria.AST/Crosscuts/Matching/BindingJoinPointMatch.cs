/*
 * Adapts a member binding matched at a join point to IJoinPointMatch. Every Match property reads
 * the binding on each access.
 */
namespace Briraria.AST.Crosscuts.Matching
{
	using System;
	using Briraria.AST.Crosscuts.JoinPoints;

	public class BindingJoinPointMatch : IJoinPointMatch
	{
		private CodeJoinPoint _JoinPoint;
		private CodeMemberBinding bnd;
		public BindingJoinPointMatch(CodeMemberBinding bnd, CodeJoinPoint jp)
		{
			this.bnd = bnd;
			this._JoinPoint = jp;
		}

		public CodeJoinPoint JoinPoint
		{
			get 
			{return this._JoinPoint;}
		}

		public CodeMemberBinding Binding
		{
			get
			{return this.bnd;}
		}

		public CodeMemberCrosscutKind MatchKind
		{
			get
			{return this.bnd.Kind;}
		}

		public CodeParameterDeclarationExpressionCollection MatchParams
		{
			get
			{return this.bnd.Parameters;}
		}

		/// <summary>
		/// The name reported is the binding's Method, whereas an advice match reports the advice's
		/// Name.
		/// </summary>
		public String MatchName
		{
			get
			{return this.bnd.Method;}
		}

		public CodeObject MatchParent
		{
			get
			{return this.bnd.Parent;}
		}

		public CodeParameterBinding[] MatchBinding
		{
			get
			{return this.bnd.Binding;}
		}
	}
}
