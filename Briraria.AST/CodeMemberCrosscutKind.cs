namespace Briraria.AST
{
	/// <summary>
	/// When an advice or binding runs relative to its join point.
	/// </summary>
	public enum CodeMemberCrosscutKind
	{
		Before,
		After,
		Around
	}
}
