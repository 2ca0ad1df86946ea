/*
 * Runs CodeCov.exe under mono as a child process inside a fresh temporary folder of sources, and
 * checks the text the process prints. Folder builds each test's folder. RunCodeCov starts the
 * process there and collects standard output line by line. It stops the process once the line with
 * the instrumented-point count arrives, so that line is the last one captured. The first two tests
 * compare the printed point lines, counts and percentage for the example project and for a project
 * built inside the test. The third expects a syntax error to end the run before any join-point
 * totals are printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// CodeCov run as its users run it: mono CodeCov.exe on the example project. The test-runner
	/// window stays open, so the process is stopped once the coverage table is printed.
	/// </summary>
	public class CodeCovTests
	{
		/// <summary>
		/// Returns every output line up to and including the first one holding the
		/// instrumented-count text. If that text never appears, as in the syntax-error test, it
		/// returns all output up to the end of the stream. exitCode is read after the process has
		/// exited, whether it was killed or finished on its own.
		/// </summary>
		private static string RunCodeCov(string folder, out int exitCode, params string[] args)
		{
			// The CodeCov.exe path is wrapped in quotes so a base directory containing spaces
			// stays one argument. The remaining args are joined with single spaces, so an arg that
			// itself contains a space would split.
			ProcessStartInfo psi = new ProcessStartInfo("mono",
				"\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeCov.exe") + "\" " + string.Join(" ", args));
			psi.WorkingDirectory = folder;
			// Redirecting standard output requires UseShellExecute to be false.
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			StringBuilder output = new StringBuilder();
			using (Process p = Process.Start(psi))
			{
				string line;
				// ReadLine returns null once the process closes its output, which ends the loop
				// when no kill happens.
				while ((line = p.StandardOutput.ReadLine()) != null)
				{
					output.AppendLine(line);
					if (line.Contains("Number of join points instrumented"))
					{
						// The percentage line asserted by the tests is printed before this marker,
						// so it is already in output when the process is stopped. break keeps the
						// loop from reading the killed process's stream.
						p.Kill();
						break;
					}
				}
				// Without this wait, ExitCode throws because the process has not yet exited.
				p.WaitForExit();
				exitCode = p.ExitCode;
			}
			return output.ToString();
		}

		/// <summary>
		/// files is read as name/content pairs, so ("A.cs", "text") writes A.cs containing text.
		/// The count must be even or files[i + 1] runs past the end. With no arguments the folder
		/// is left empty, as the example test uses it.
		/// </summary>
		private static string Folder(params string[] files)
		{
			// A GUID in "N" format is 32 hex digits, so each call gets its own folder.
			string folder = Path.Combine(Path.GetTempPath(), "codecov-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 0; i < files.Length; i += 2)
				File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1]);
			return folder;
		}

		[Fact]
		public void ExampleTestsRunAndReportTheCoverageOfTheSelectedCode()
		{
			// The example sources sit four directories above the test binaries. Every .cs file is
			// copied, but only the three files named below are passed to CodeCov.
			string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../example");
			string folder = Folder();
			foreach (string f in Directory.GetFiles(example, "*.cs"))
				File.Copy(f, Path.Combine(folder, Path.GetFileName(f)));
			int exitCode;
			string output = RunCodeCov(folder, out exitCode, "/out:example.dll", "Account.cs", "AccountFixture.cs", "Coverage.cs");

			Assert.Contains("CodeCov Framework version 0.01", output);
			Assert.Contains("This join point was excluded Bank.AccountFixture.DepositAddsToBalance", output);
			// Seven points are found and one is left out: the fixture test named on the line
			// above.
			Assert.Contains("Total number of join points in the program: 7 out of which 6 instrumented.", output);
			Assert.True(File.Exists(Path.Combine(folder, "example.dll")), output);
			Assert.Contains("1 passed, 0 failed", output);
			// Deposit runs twice and reads the field three times; the interest code never runs.
			foreach (string point in new string[] { "EXECUTION:Account.cs:10:2", "IfStatement:Account.cs:12:2",
				"FGET:Account.cs:8:3", "FSET:Account.cs:8:1", "EXECUTION:Account.cs:19:0", "IterationStatement:Account.cs:21:0" })
				Assert.Contains(point + Environment.NewLine, output);
			// No point from the fixture file is listed, so only Account.cs contributes points.
			Assert.DoesNotContain("AccountFixture.cs:", output);
			// 66.66 means 4 of the 6 instrumented points have a non-zero count. Contains matches a
			// prefix, so any further digits do not matter.
			Assert.Contains("Percentage Coverage for this Concern was :66.66", output);
		}

		/// <summary>
		/// A static initializer that creates its own woven class, an out parameter, read-only
		/// fields set in constructors, a struct, a field passed by ref and a switch on a call: the
		/// woven program runs as it does unwoven, and the members weaving cannot change get no points.
		/// </summary>
		[Fact]
		public void ConstructsWeavingCannotChangeStayUnwovenAndTheTestsPass()
		{
			string folder = Folder("Common.cs", @"using System;
using System.Threading;
namespace Common
{
	public class Money
	{
		public static readonly Money Zero = new Money(0);
		private int cents; internal int spent;
		public Money(int cents) { this.cents = cents; }
		public int Cents { get { return cents; } }
	}
	public class Named
	{
		private readonly string name;
		private int uses; private volatile bool used;
		public Named(string name) { this.name = name; }
		public bool TryLength(int min, out int length) { length = name.Length; return length >= min; }
		public int Use() { used = !used; Interlocked.Increment(ref Money.Zero.spent); return Interlocked.Increment(ref uses); }
		public string Kind() { switch (Interlocked.Increment(ref uses)) { case 1: return ""first""; default: return ""again""; } }
	}
	public struct Point
	{
		public int X;
		public int Y;
		public Point(int x, int y) { X = x; Y = y; }
		public int Sum() { return X + Y; }
	}
}
", "CommonTests.cs", @"using NUnit.Framework;
namespace Common
{
	[TestFixture]
	public class CommonTests
	{
		[Test] public void MoneyCents() { Assert.AreEqual(0, Money.Zero.Cents); Assert.AreEqual(5, new Money(5).Cents); }
		[Test] public void NamedLength()
		{
			int n;
			Named a = new Named(""abc"");
			Assert.IsTrue(a.TryLength(2, out n));
			Assert.AreEqual(3, n);
			Assert.AreEqual(1, a.Use());
			Assert.AreEqual(""first"", new Named(""b"").Kind());
		}
		[Test] public void PointSum() { Assert.AreEqual(3, new Point(1, 2).Sum()); }
	}
}
", "CommonCover.cs", "namespace Common { public aspect CommonCover { action All() : within(Money) || within(Named) || within(Point); } }");
			int exitCode;
			string output = RunCodeCov(folder, out exitCode, "/out:common.dll", "Common.cs", "CommonTests.cs", "CommonCover.cs");

			// All three NUnit tests in CommonTests pass in the woven build.
			Assert.Contains("3 passed, 0 failed", output);
			string[] points = { "object_initialization:Common.cs:9:2", "EXECUTION:Common.cs:17:1", "EXECUTION:Common.cs:18:1",
				"EXECUTION:Common.cs:26:1", "PGET:Common.cs:10:2", "FGET:Common.cs:8:2", "FSET:Common.cs:8:2",
				"FGET:Common.cs:15:1", "FSET:Common.cs:15:1", "EXECUTION:Common.cs:19:1", "SwitchStatement:Common.cs:19:1" };
			foreach (string point in points)
				Assert.Contains(point + Environment.NewLine, output);
			// Splitting on "Common.cs:" yields one piece more than the number of occurrences, so
			// this pins the total to the 11 listed points. The readonly fields, the Named and
			// Point constructors and the fields passed by ref produce no point lines.
			Assert.Equal(points.Length, output.Split(new string[] { "Common.cs:" }, StringSplitOptions.None).Length - 1);
			// 100 follows because every one of the 11 points has a non-zero count.
			Assert.Contains("Percentage Coverage for this Concern was :100", output);
		}

		[Fact]
		public void SyntaxErrorStopsCodeCovWithTheErrorReported()
		{
			string folder = Folder("Bad.cs", "class Bad\n{\n\tint M() { return ; + }\n}\n");
			int exitCode;
			string output = RunCodeCov(folder, out exitCode, "Bad.cs");

			// The marker text never appears, so the process ends on its own rather than being
			// killed.
			Assert.Equal(255, exitCode);
			Assert.Contains("Bad.cs(3,", output);
			Assert.Contains("Error encountered", output);
			Assert.DoesNotContain("Total number of join points", output);
		}
	}
}
