namespace Briraria.AST.Crosscuts.JoinPoints
{
	public partial class CodeObjectInitializationJoinPoint
	{
	}
}
