namespace Briraria.AST.Crosscuts.Matching
{
	using System;
	using Briraria.AST.Crosscuts.JoinPoints;

	/// <summary>
	/// A join point matched by an advice or a binding, with what ASTFactory.AddOverload needs to
	/// hook the advice up at run time.
	/// </summary>
	public interface IJoinPointMatch
	{
		CodeJoinPoint JoinPoint { get; }

		CodeMemberCrosscutKind MatchKind { get; }

		CodeParameterDeclarationExpressionCollection MatchParams { get; }

		/// <summary>
		/// The method the generated ADP calls: the advice name or the binding's method.
		/// </summary>
		String MatchName { get; }

		CodeObject MatchParent { get; }

		CodeParameterBinding[] MatchBinding { get; }
	}
}
