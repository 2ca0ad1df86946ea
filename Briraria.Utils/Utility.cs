namespace Briraria.Utils
{
	/// <summary>
	/// Facts about this build.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// The version of this assembly, printed in every generated file's header.
		/// </summary>
		public static string VersionInfo()
		{
			return typeof(Utility).Assembly.GetName().Version.ToString();
		}
	}
}
