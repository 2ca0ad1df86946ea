namespace Briraria.AST
{
	/// <summary>
	/// The form of a pointcut expression. AndBang is "a &amp;&amp; !b", OrBang is "a || !b".
	/// </summary>
	public enum CodePointcutExpressionType
	{
		Paren,
		Single,
		Not,
		And,
		AndBang,
		Or,
		OrBang
	}
}
