using System;
using System.Collections;
using System.IO;

namespace Briraria.Utils
{
	/// <summary>
	/// Collects the errors and warnings of parsing, weaving and compiling, one formatted line each.
	/// Positive codes are C# diagnostics (CS0103), negative ones are Briraria's own (BR0206).
	/// </summary>
	public static class Report
	{
		private static ArrayList errors = new ArrayList();
		private static ArrayList warnings = new ArrayList();

		/// <summary>
		/// The error lines reported since the last Clear.
		/// </summary>
		public static ArrayList Errors
		{
			get { return errors; }
		}

		/// <summary>
		/// The warning lines reported since the last Clear.
		/// </summary>
		public static ArrayList Warnings
		{
			get { return warnings; }
		}

		/// <summary>
		/// Empties both the errors and the warnings.
		/// </summary>
		public static void Clear()
		{
			errors.Clear();
			warnings.Clear();
		}

		/// <summary>
		/// Adds an error without a place.
		/// </summary>
		public static void Error(int code, string text)
		{
			errors.Add(Format("error", code, null, text));
		}

		/// <summary>
		/// Adds an error at a line of a file.
		/// </summary>
		public static void Error(int code, string file, int line, string text)
		{
			errors.Add(Format("error", code, file + "(" + line + ")", text));
		}

		/// <summary>
		/// Adds an error at a line and column of a file.
		/// </summary>
		public static void Error(int code, string file, int line, int column, string text)
		{
			errors.Add(Format("error", code, file + "(" + line + "," + column + ")", text));
		}

		/// <summary>
		/// Adds a warning at a line and column of a file.
		/// </summary>
		public static void Warning(int code, string file, int line, int column, string text)
		{
			warnings.Add(Format("warning", code, file + "(" + line + "," + column + ")", text));
		}

		/// <summary>
		/// Writes each error on its own line.
		/// </summary>
		public static void PrintErrors(TextWriter writer)
		{
			foreach (string s in errors)
				writer.WriteLine(s);
		}

		/// <summary>
		/// Writes each warning on its own line.
		/// </summary>
		public static void PrintWarnings(TextWriter writer)
		{
			foreach (string s in warnings)
				writer.WriteLine(s);
		}

		/// <summary>
		/// Gives "place: kind CS0103: text", or "kind BR0206: text" without a place.
		/// </summary>
		private static string Format(string kind, int code, string place, string text)
		{
			string number = code < 0 ? "BR" + (-code).ToString("D4") : "CS" + code.ToString("D4");
			string line = kind + " " + number + ": " + text;
			if (place != null)
				line = place + ": " + line;
			return line;
		}
	}
}
