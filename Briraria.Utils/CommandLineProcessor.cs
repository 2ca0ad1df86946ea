using System;
using System.Collections;
using System.Reflection;

namespace Briraria.Utils
{
	/// <summary>
	/// Reads a command line into source files, conditional symbols (/define:, /d:) and the
	/// [CommandLineArgument] fields of an Arguments object. An option is /name:value, or /name,
	/// /name+ and /name- for a bool; - works like /. A / argument whose name is no option is a file
	/// path, since absolute paths start with / on Linux.
	/// </summary>
	public class CommandLineProcessor
	{
		private Arguments parsedArgs;
		private ArrayList files = new ArrayList();
		private ArrayList defines = new ArrayList();

		public CommandLineProcessor(Arguments args)
		{
			parsedArgs = args;
		}

		/// <summary>
		/// The source files, in the order given.
		/// </summary>
		public string[] Files
		{
			get { return (string[])files.ToArray(typeof(string)); }
		}

		/// <summary>
		/// The conditional symbols of every /define: and /d:.
		/// </summary>
		public string[] Defines
		{
			get { return (string[])defines.ToArray(typeof(string)); }
		}

		/// <summary>
		/// The object given to the constructor, with the options filled in.
		/// </summary>
		public Arguments ParsedArgs
		{
			get { return parsedArgs; }
		}

		/// <summary>
		/// Returns 0, or -1 after printing the reason and the usage for a bad command line or
		/// /help.
		/// </summary>
		public int Process(string[] args)
		{
			Hashtable seen = new Hashtable();
			foreach (string arg in args)
			{
				if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
				{
					files.Add(arg);
					continue;
				}
				string body = arg.Substring(1);
				int end = body.IndexOfAny(new char[] { ':', '+', '-' });
				string name = end < 0 ? body : body.Substring(0, end);
				string rest = end < 0 ? null : body.Substring(end);

				if (name == "help" || name == "?")
				{
					PrintUsage();
					return -1;
				}
				if (name == "define" || name == "d")
				{
					if (rest == null || rest[0] != ':')
						return Fail("option '" + arg + "' needs a value");
					foreach (string symbol in rest.Substring(1).Split(';', ','))
						if (symbol.Trim().Length > 0)
							defines.Add(symbol.Trim());
					continue;
				}

				FieldInfo field = FindField(name);
				if (field == null)
				{
					if (arg[0] == '/')
					{
						files.Add(arg);
						continue;
					}
					return Fail("unknown option '" + arg + "'");
				}
				CommandLineArgumentAttribute attr = OptionOf(field);
				if (attr.Type == CommandLineArgumentType.AtMostOnce && seen.Contains(field))
					return Fail("option '" + arg + "' given more than once");
				seen[field] = field;

				if (field.FieldType == typeof(bool))
				{
					if (rest != null && rest != "+" && rest != "-")
						return Fail("option '" + arg + "' takes no value");
					field.SetValue(parsedArgs, rest != "-");
				}
				else
				{
					if (rest == null || rest[0] != ':')
						return Fail("option '" + arg + "' needs a value");
					string value = rest.Substring(1);
					if (field.FieldType == typeof(string[]))
					{
						ArrayList values = new ArrayList();
						string[] old = (string[])field.GetValue(parsedArgs);
						if (old != null)
							values.AddRange(old);
						foreach (string v in value.Split(';', ','))
							if (v.Trim().Length > 0)
								values.Add(v.Trim());
						field.SetValue(parsedArgs, values.ToArray(typeof(string)));
					}
					else
						field.SetValue(parsedArgs, value);
				}
			}
			if (files.Count == 0)
				return Fail("no source file given");
			return 0;
		}

		/// <summary>
		/// The public option field named name, by field name or short name.
		/// </summary>
		private FieldInfo FindField(string name)
		{
			foreach (FieldInfo field in parsedArgs.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				CommandLineArgumentAttribute attr = OptionOf(field);
				if (attr != null && (field.Name == name || attr.ShortName == name))
					return field;
			}
			return null;
		}

		private static CommandLineArgumentAttribute OptionOf(FieldInfo field)
		{
			return (CommandLineArgumentAttribute)Attribute.GetCustomAttribute(field, typeof(CommandLineArgumentAttribute));
		}

		private int Fail(string message)
		{
			Console.WriteLine("error: " + message);
			PrintUsage();
			return -1;
		}

		private void PrintUsage()
		{
			Console.WriteLine("Usage: CodeCov [options] file.cs ...");
			Console.WriteLine("  /define:A;B (/d:)");
			foreach (FieldInfo field in parsedArgs.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				CommandLineArgumentAttribute attr = OptionOf(field);
				if (attr == null)
					continue;
				string form = field.FieldType == typeof(bool) ? "[+|-]" : ":<value>";
				Console.WriteLine("  /" + field.Name + form + (attr.ShortName != null ? " (/" + attr.ShortName + ")" : ""));
			}
			Console.WriteLine("  /help (/?)");
		}
	}
}
