/*
 * Tests feed argument arrays to CommandLineProcessor and check the files, defines and option
 * fields it fills. They also check that malformed lines give a negative result and print an error
 * with usage text. CompilerUtils should turn the parsed arguments into matching
 * CompilerParameters, and the static Report should collect, format and clear its messages.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using Briraria.Utils;
using TestingFramework;
using Xunit;

// Report, the AST announcer and the console are static: tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Briraria.Tests
{
	/// <summary>
	/// The command line, the compiler parameters built from it and the error report.
	/// </summary>
	public class UtilsTests
	{
		/// <summary>
		/// Builds a processor over fresh arguments and asserts Process accepted the line, so
		/// callers get parsed state they need not check again.
		/// </summary>
		private static CommandLineProcessor Processed(params string[] args)
		{
			CommandLineProcessor clp = new CommandLineProcessor(new CommandLineArguments());
			Assert.True(clp.Process(args) >= 0);
			return clp;
		}

		[Fact]
		public void CommandLineFillsFilesDefinesAndOptions()
		{
			CommandLineArguments args = new CommandLineArguments();
			CommandLineProcessor clp = new CommandLineProcessor(args);
			// Defines split on both ";" and ", ", and both "/" and "-" prefixes work.
			// "/home/u/Calc.cs" still counts as a file, and files keep their order.
			Assert.True(clp.Process(new string[] { "/d:A;B", "-define:C, D", "/out:x.dll", "/n", "/c:Debug", "/home/u/Calc.cs", "T.cs", "/a:t.dll" }) >= 0);
			Assert.Equal(new string[] { "/home/u/Calc.cs", "T.cs" }, clp.Files);
			Assert.Equal(new string[] { "A", "B", "C", "D" }, clp.Defines);
			Assert.Same(args, clp.ParsedArgs);
			Assert.True(args.noload);
			Assert.Equal("Debug", args.config);
			Assert.Equal("x.dll", args.@out);
			Assert.Equal("t.dll", args.assembly);
			// The trailing "-" turns a switch off, so noload ends up false.
			Assert.False(((CommandLineArguments)Processed("/n-", "a.cs").ParsedArgs).noload);
		}

		/// <summary>
		/// Each row breaks the line in a different way: an unknown option, a repeated switch, an
		/// option repeated under both prefixes, a missing value, a value on a switch, or no source
		/// file.
		/// </summary>
		[Theory]
		[InlineData("-zzz", "a.cs")]
		[InlineData("/n", "/n", "a.cs")]
		[InlineData("/c:x", "-c:y", "a.cs")]
		[InlineData("/c", "a.cs")]
		[InlineData("/n:yes", "a.cs")]
		[InlineData("/d:A")]
		public void BadCommandLineIsRefusedWithAMessage(params string[] line)
		{
			// Console.Out is captured so the printed message can be checked, and the finally block
			// restores it even if Process throws.
			TextWriter old = Console.Out;
			StringWriter sw = new StringWriter();
			Console.SetOut(sw);
			int result;
			try
			{
				result = new CommandLineProcessor(new CommandLineArguments()).Process(line);
			}
			finally
			{
				Console.SetOut(old);
			}
			Assert.True(result < 0);
			Assert.StartsWith("error: ", sw.ToString());
			Assert.Contains("Usage:", sw.ToString());
		}

		/// <summary>
		/// Without /t:exe the output is "default.exe" and the target is a library. With /t:exe and
		/// no /out, OutputAssembly stays null.
		/// </summary>
		[Theory]
		[InlineData(new string[] { "a.cs" }, "default.exe", false)]
		[InlineData(new string[] { "/t:exe", "a.cs" }, null, true)]
		[InlineData(new string[] { "/target:exe", "/out:p.exe", "a.cs" }, "p.exe", true)]
		[InlineData(new string[] { "/out:p.dll", "/r:m.dll;n.dll", "/reference:o.dll", "a.cs" }, "p.dll", false)]
		public void CompilerParametersFollowTheCommandLine(string[] line, string output, bool exe)
		{
			Arguments args = Processed(line).ParsedArgs;
			CompilerParameters cp = CompilerUtils.CompilerParametersFromCmdArgs(args);
			Assert.Equal(output, cp.OutputAssembly);
			Assert.Equal(exe, cp.GenerateExecutable);
			Assert.Equal("System.dll", cp.ReferencedAssemblies[0]);
			// The runtime reference is resolved against the current AppDomain's base directory.
			Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Briraria.Runtime.dll"), cp.ReferencedAssemblies[1]);
			// Each entry in args.reference adds one reference after the two fixed ones.
			Assert.Equal(2 + (args.reference == null ? 0 : args.reference.Length), cp.ReferencedAssemblies.Count);
			// Only the last extension goes, so the dot in "b.c" is kept.
			Assert.Equal("/a/b.c/Calc", CompilerUtils.RemoveExtension("/a/b.c/Calc.cs"));
		}

		[Fact]
		public void ReportCountsFormatsAndClears()
		{
			// Report is static, so messages from earlier tests must be cleared first.
			Report.Clear();
			Report.Error(-2005, "no file");
			Report.Error(-236, "A.cs", 3, "bad after");
			Report.Error(103, "A.cs", 4, 7, "not found");
			Report.Warning(168, "A.cs", 5, 2, "unused");
			Assert.Equal(3, Report.Errors.Count);
			Assert.Single(Report.Warnings);
			StringWriter sw = new StringWriter();
			Report.PrintErrors(sw);
			Report.PrintWarnings(sw);
			// A negative code prints as BR plus its absolute value padded to four digits, so -236
			// becomes BR0236, while a positive code prints as CS. The location reads "(line)" or
			// "(line,col)" and is left out when there is no file.
			Assert.Equal("error BR2005: no file" + sw.NewLine
				+ "A.cs(3): error BR0236: bad after" + sw.NewLine
				+ "A.cs(4,7): error CS0103: not found" + sw.NewLine
				+ "A.cs(5,2): warning CS0168: unused" + sw.NewLine, sw.ToString());
			Report.Clear();
			Assert.Empty(Report.Errors);
			Assert.Empty(Report.Warnings);
		}
	}
}
