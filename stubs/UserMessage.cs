// Stand-in: NUnit 2.6 has no NUnit.UiKit.UserMessage (the modified NUnit GUI the code was written
// against is not available). This one writes the message to standard output and never blocks, so
// runs can be read unattended.
using System;

namespace NUnit.UiKit
{
	/// <summary>
	/// Shows a message to the user.
	/// </summary>
	public class UserMessage
	{
		/// <summary>
		/// Writes the message to standard output and returns at once.
		/// </summary>
		public static void Display(string message)
		{
			Console.WriteLine(message);
		}
	}
}
