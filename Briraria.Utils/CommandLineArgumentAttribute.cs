using System;

namespace Briraria.Utils
{
	/// <summary>
	/// Marks a public field of an Arguments class as a command line option, matched by the field
	/// name or by the short name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class CommandLineArgumentAttribute : Attribute
	{
		private CommandLineArgumentType type;
		private string shortName;

		public CommandLineArgumentAttribute(CommandLineArgumentType type, string shortName)
		{
			this.type = type;
			this.shortName = shortName;
		}

		public CommandLineArgumentType Type
		{
			get { return type; }
		}

		public string ShortName
		{
			get { return shortName; }
		}
	}
}
