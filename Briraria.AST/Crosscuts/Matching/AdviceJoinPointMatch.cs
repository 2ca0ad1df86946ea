/*
 * Adapts an advice matched at a join point to IJoinPointMatch, answering kind, parameters, name,
 * parent and binding from the advice. Callers can then handle advice matches and binding matches
 * alike.
 */
namespace Briraria.AST.Crosscuts.Matching
{
	using System;
	using Briraria.AST.Crosscuts.JoinPoints;
	public class AdviceJoinPointMatch : IJoinPointMatch
	{
		private CodeJoinPoint _JoinPoint;
		private CodeMemberAdvice adv;
		public AdviceJoinPointMatch(CodeMemberAdvice adv, CodeJoinPoint jp)
		{
			this.adv = adv;
			this._JoinPoint = jp;
		}

		public CodeJoinPoint JoinPoint
		{
			get 
			{return this._JoinPoint;}
		}

		public CodeMemberAdvice Advice
		{
			get
			{return this.adv;}
		}

		/// <summary>
		/// Read from the advice on each access, not stored.
		/// </summary>
		public CodeMemberCrosscutKind MatchKind
		{
			get
			{return this.adv.Kind;}
		}

		public CodeParameterDeclarationExpressionCollection MatchParams
		{
			get
			{return this.adv.Parameters;}
		}

		public String MatchName
		{
			get
			{return this.adv.Name;}
		}

		public CodeObject MatchParent
		{
			get
			{return this.adv.Parent;}
		}

		public CodeParameterBinding[] MatchBinding
		{
			get
			{return this.adv.Binding;}
		}
	}
}
