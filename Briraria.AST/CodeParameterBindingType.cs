namespace Briraria.AST
{
	/// <summary>
	/// What an advice or binding parameter receives at a join point. The first six are the codes
	/// 0 to 5 the runtime decodes (ASTFactory.AddOverload writes them; the around chain casts).
	/// </summary>
	public enum CodeParameterBindingType
	{
		THIS = 0,
		TARGET,
		RETURN,
		ARGUMENTS,
		THISJOINPOINT,
		AROUNDPTR,
		NONE
	}
}
