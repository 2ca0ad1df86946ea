namespace Briraria.Utils
{
	/// <summary>
	/// The compiler options of the command line; a tool derives from it to add its own options.
	/// </summary>
	public class Arguments
	{
		/// <summary>
		/// The output assembly (/out:).
		/// </summary>
		[CommandLineArgument(CommandLineArgumentType.AtMostOnce, null)]
		public string @out = null;
		/// <summary>
		/// exe or library (/target:, /t:).
		/// </summary>
		[CommandLineArgument(CommandLineArgumentType.AtMostOnce, "t")]
		public string target = "library";
		/// <summary>
		/// More assemblies to compile against (/reference:, /r:).
		/// </summary>
		[CommandLineArgument(CommandLineArgumentType.Multiple, "r")]
		public string[] reference = null;
	}
}
