using System;
using System.CodeDom.Compiler;
using System.IO;

namespace Briraria.Utils
{
	/// <summary>
	/// Builds the compiler parameters of a woven compile from the command line.
	/// </summary>
	public static class CompilerUtils
	{
		/// <summary>
		/// The output is /out:, else none for an exe (the entry point's file names it later),
		/// else the placeholder "default.exe" (the first type's file names it later). Every compile
		/// references System.dll and Briraria.Runtime.dll from this program's folder, then each
		/// /reference:.
		/// </summary>
		public static CompilerParameters CompilerParametersFromCmdArgs(Arguments args)
		{
			CompilerParameters cp = new CompilerParameters();
			cp.GenerateExecutable = args.target == "exe";
			if (args.@out != null)
				cp.OutputAssembly = args.@out;
			else if (!cp.GenerateExecutable)
				cp.OutputAssembly = "default.exe";
			cp.ReferencedAssemblies.Add("System.dll");
			cp.ReferencedAssemblies.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Briraria.Runtime.dll"));
			if (args.reference != null)
				cp.ReferencedAssemblies.AddRange(args.reference);
			return cp;
		}

		/// <summary>
		/// The file name without its extension, folder kept: /a/b.c/Calc.cs gives /a/b.c/Calc.
		/// </summary>
		public static string RemoveExtension(string fileName)
		{
			return Path.ChangeExtension(fileName, null);
		}
	}
}
