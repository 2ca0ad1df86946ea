/*
 * Runs one source text through the whole pipeline in a separate domain and returns six strings,
 * one per stage. The stages are the weave result, the join points, the join point file, the
 * generated C#, the compile errors and the program output. Each stage returns early on failure,
 * leaving the later slots empty. The fact checks which join points are collected and the order in
 * which advice prints, and the theory checks that a faulty aspect stops weaving.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Reflection;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.Utils;
using Briraria.Weaver;
using Microsoft.CSharp;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// Weaving end to end: parse, weave, generate, compile against Briraria.Runtime.dll and run.
	/// The tree root, the announcer and Report are process-wide, so every run gets its own
	/// AppDomain.
	/// </summary>
	public class WeaverTests
	{
		/// <summary>
		/// Account supplies a field, a constructor, two methods, an if and a lock. Logger covers
		/// before, after, around, field-get and if advice, plus an after that names a method and
		/// binds this(acc). Watch is instance level and attaches only through addObject. The
		/// interface, enum and constant show which declarations give no join points.
		/// </summary>
		private const string Program = @"using System;
namespace Weave.Demo
{
	public interface IAccount { void Deposit(int n); }
	public enum Colour { Red, Green }
	public class Account
	{
		public const int Limit = 10;
		public int balance;
		public Account() {}
		public void Deposit(int n)
		{
			Console.WriteLine(""deposit "" + n);
			if(n > Limit) Console.WriteLine(""big"");
			balance = balance + n;
			lock(this) if(n < 0) Console.WriteLine(""negative"");
		}
		public int Total() { Console.WriteLine(""total""); return balance; }
	}
	public aspect Logger
	{
		before() : execution(* Weave.Demo.Account.Deposit(..)) { Console.WriteLine(""before "" + thisJoinPoint.Kind); }
		after() : execution(* Weave.Demo.Account.Deposit(..)) { Console.WriteLine(""after""); }
		after(Account acc) : this(acc) && execution(* Weave.Demo.Account.Deposit(..)) : Logged(acc);
		object around() : execution(* Weave.Demo.Account.Total(..))
		{
			Console.WriteLine(""around in"");
			object r = adp.Invoke(thisJoinPoint);
			Console.WriteLine(""around out"");
			return r;
		}
		before() : fget(* Account.balance) { Console.WriteLine(""get balance""); }
		before(Account acc) : conditional(if) && target(acc) { Console.WriteLine(""if target "" + (acc != null)); }
		public void Logged(Account acc) { Console.WriteLine(""logged "" + acc.balance); }
	}
	public instancelevel aspect Watch
	{
		before() : execution(* Account.Deposit(..)) { Console.WriteLine(""watched""); }
	}
	public class Demo
	{
		public static void Main()
		{
			Account a = new Account();
			Account b = new Account();
			new Watch().addObject(a);
			a.Deposit(1);
			b.Deposit(2);
			Console.WriteLine(""result "" + a.Total());
		}
	}
}
";

		[Fact]
		public void WovenProgramRunsAdviceAroundTheOriginalCode()
		{
			string[] r = Run(Program, true);
			// A weave result of "0" means success; the messages are attached so a failure explains
			// itself.
			Assert.True(r[0] == "0", "Weave returned " + r[0] + ":\n" + r[4]);
			Assert.True(r[4] == "", "compile errors:\n" + r[4] + "\n" + r[3]);

			// Join points: none in aspects, interfaces, enums, constants or the entry point.
			Assert.Equal(new string[] { "FGET Weave.Demo.Account.balance", "FSET Weave.Demo.Account.balance",
				"object_initialization Weave.Demo.Account.Account", "EXECUTION Weave.Demo.Account.Deposit",
				"IfStatement Weave.Demo.Account.Deposit.if", "EXECUTION Weave.Demo.Account.Total" }, r[1].Split('\n'));
			// The join point file holds names only. "\r" is stripped and the text trimmed so
			// line-ending differences do not break the split.
			Assert.Equal(new string[] { "Weave.Demo.Account.balance", "Weave.Demo.Account.Deposit", "Weave.Demo.Account.Deposit.if", "Weave.Demo.Account.Total" },
				r[2].Replace("\r", "").Trim().Split('\n'));

			// Watch runs only for a, the object attached to it.
			// A statement's target is the object whose method holds it.
			Assert.Equal(new string[] { "before EXECUTION", "watched", "deposit 1", "if target True", "get balance", "after", "get balance", "logged 1",
				"before EXECUTION", "deposit 2", "if target True", "get balance", "after", "get balance", "logged 2",
				"around in", "total", "get balance", "around out", "result 1" }, r[5].Replace("\r", "").Trim().Split('\n'));
		}

		/// <summary>
		/// Each error stops Weave before the join points are woven, with minus the error count.
		/// </summary>
		[Theory]
		[InlineData("public aspect A { before(int x) : execution(* N.C.M(..)) { } }")]
		[InlineData("public aspect A { before() : undeclared() { } }")]
		[InlineData("public aspect A { private int count; }")]
		public void WeavingErrorStopsWeaveWithNegativeCount(string aspect)
		{
			// Each snippet wraps one aspect beside a class N.C with a method M. The expected "-1"
			// means exactly one error was reported, and the empty r[2] means no join point file
			// content was produced.
			string[] r = Run("namespace N { public class C { public void M() { } } " + aspect + " }", false);
			Assert.Equal("-1", r[0]);
			Assert.Equal("", r[2]);
		}

		/// <summary>
		/// Returns the Weave result, the collected join points ("Kind Name"), the join
		/// point file, the generated C#, the compile errors and the program's output.
		/// </summary>
		private static string[] Run(string source, bool compile)
		{
			// CodeBase is turned into a local path to find the test assembly's folder. That folder
			// becomes the new domain's ApplicationBase so it can load the Briraria assemblies.
			string baseDir = Path.GetDirectoryName(new Uri(typeof(WeaverTests).Assembly.CodeBase).LocalPath);
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = baseDir;
			AppDomain domain = AppDomain.CreateDomain("weave", null, setup);
			// A unique temporary folder keeps the files of separate runs apart.
			string dir = Path.Combine(Path.GetTempPath(), "weave-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				// WeaveRun derives from MarshalByRefObject, so this returns a proxy and Run
				// executes inside the new domain with its own static state.
				WeaveRun run = (WeaveRun)domain.CreateInstanceFromAndUnwrap(
					Path.Combine(baseDir, Path.GetFileName(typeof(WeaveRun).Assembly.CodeBase)), typeof(WeaveRun).FullName);
				return run.Run(source, compile, baseDir, dir);
			}
			finally
			{
				// The domain is unloaded before the folder is deleted, because demo.exe was loaded
				// in that domain and deleting it while loaded may fail.
				AppDomain.Unload(domain);
				Directory.Delete(dir, true);
			}
		}

		public class WeaveRun : MarshalByRefObject
		{
			public string[] Run(string source, bool compile, string baseDir, string dir)
			{
				string file = Path.Combine(dir, "Demo.cs");
				string points = Path.Combine(dir, "joinpoints.txt");
				File.WriteAllText(file, source);
				// Slots follow stage order: weave result, join points, join point file, generated
				// code, errors, output.
				string[] r = new string[] { "", "", "", "", "", "" };

				Briraria.Parser.Parser parser = new Briraria.Parser.Parser(null);
				parser.Parse(new string[] { file }, null);
				// Parse failure is detected through Report, not a return value, and r[0] gets text
				// so it can never equal "0".
				if(Report.Errors.Count > 0)
				{
					r[0] = "parse errors";
					r[4] = Messages();
					return r;
				}

				ProbeWeaver weaver = new ProbeWeaver();
				// Weave receives the parsed compile units and the path where it writes the join
				// point file.
				r[0] = weaver.Weave(parser.CCUC, points).ToString();
				r[1] = string.Join("\n", weaver.Points());
				r[2] = File.Exists(points) ? File.ReadAllText(points) : "";
				r[4] = Messages();
				// Returns here when compiling was not asked for or weaving failed.
				if(!compile || r[0] != "0")
					return r;

				StringWriter code = new StringWriter();
				// All compile units are generated into one source string so a single compilation
				// sees every type.
				foreach(Briraria.AST.CodeCompileUnit unit in parser.CCUC)
					new Briraria.CodeGeneration.BrirariaCodeGenerator().GenerateCodeFromCompileUnit(unit, code);
				r[3] = code.ToString();

				CompilerParameters cp = new CompilerParameters(
					new string[] { "System.dll", Path.Combine(baseDir, "Briraria.Runtime.dll") }, Path.Combine(dir, "demo.exe"));
				cp.GenerateExecutable = true;
				CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, r[3]);
				// Warnings are skipped, so an empty r[4] means the program compiled.
				foreach(CompilerError e in cr.Errors)
					if(!e.IsWarning)
						r[4] += e.ToString() + "\n";
				if(r[4] != "")
					return r;

				StringWriter output = new StringWriter();
				TextWriter old = Console.Out;
				Console.SetOut(output);
				try
				{
					// Main is static and takes no parameters, so it is invoked with no target and
					// no arguments.
					Assembly.LoadFrom(cp.OutputAssembly).EntryPoint.Invoke(null, null);
				}
				finally
				{
					Console.SetOut(old);
				}
				r[5] = output.ToString();
				return r;
			}

			/// <summary>
			/// Only errors are printed; warnings never reach the result.
			/// </summary>
			private static string Messages()
			{
				StringWriter w = new StringWriter();
				Report.PrintErrors(w);
				return w.ToString();
			}
		}

		/// <summary>
		/// Exposes the join points that CodeWeaver collects so the test can list them by kind and
		/// name.
		/// </summary>
		private class ProbeWeaver : CodeWeaver
		{
			public string[] Points()
			{
				ArrayList names = new ArrayList();
				foreach(CodeJoinPoint jp in JoinPointCollection)
					names.Add(jp.Kind + " " + jp.Name);
				// The typed array lets string.Join take the result directly.
				return (string[])names.ToArray(typeof(string));
			}
		}
	}
}
