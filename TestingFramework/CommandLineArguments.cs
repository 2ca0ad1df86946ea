/*
 * Defines the extra command-line options: c for config, n for noload and a for assembly. Each may
 * be given at most once.
 */
using Briraria.Utils;
namespace TestingFramework
{
	public class CommandLineArguments: Arguments{
	    [CommandLineArgument(CommandLineArgumentType.AtMostOnce, "c")]
		public  string   config = null;
	    [CommandLineArgument(CommandLineArgumentType.AtMostOnce, "n")]
		public bool noload = false;
		[CommandLineArgument(CommandLineArgumentType.AtMostOnce, "a")]
		public  string   assembly = null;
		public CommandLineArguments()
		{
		}
	}
}
