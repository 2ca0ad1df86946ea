namespace Briraria.Utils
{
	/// <summary>
	/// How often a command line option may be given.
	/// </summary>
	public enum CommandLineArgumentType
	{
		/// <summary>
		/// Once or not at all; a second occurrence is an error.
		/// </summary>
		AtMostOnce,
		/// <summary>
		/// Any number of times; the values are gathered.
		/// </summary>
		Multiple
	}
}
