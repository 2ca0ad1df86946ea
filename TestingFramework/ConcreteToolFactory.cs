/*
 * Creates the tool the program runs: a new ConcreteTool on each call.
 */
namespace TestingFramework
{
	public class ConcreteToolFactory: AbstractToolFactory {
		public ConcreteToolFactory()
		{
		}

		public AbstractTool CreateTool()
		{
			return new ConcreteTool();
		}

	}
}
