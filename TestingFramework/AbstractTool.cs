/*
 * Declares the interface the program uses to drive a tool in three phases.
 */
namespace TestingFramework
{
	public interface AbstractTool
	{
		int Initialize();
		int Run();
		int CloseUp();
	}
}
