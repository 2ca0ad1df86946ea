/*
 * Declares a factory interface that hands out an AbstractTool instance.
 */
namespace TestingFramework
{
	public interface AbstractToolFactory
	{
		AbstractTool CreateTool();

	}
}
