using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using CodeCompiler = Briraria.CodeCompilation.CodeCompiler;
using CodeGenerator = Briraria.CodeGeneration.CodeGenerator;
using Briraria.Utils;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// CodeGenerator.Generate and CodeCompiler.Compile on parsed units.
	/// </summary>
	public class GenerationCompilationTests
	{
		private static int Compile(string source, out string name, out string file)
		{
			string[] paths;
			Parser.Parser parser = ParserDeclarationTests.Parse(new string[] { source }, null, out name, out paths);
			file = paths[0];
			Assert.Equal(0, Report.Errors.Count);
			Arguments args = new Arguments();
			args.@out = Path.Combine(Path.GetTempPath(), name + ".dll");
			CompilerParameters parameters = CompilerUtils.CompilerParametersFromCmdArgs(args);
			return new CodeCompiler().Compile(parser.CCUC, parameters);
		}

		[Fact]
		public void GenerateWritesEachUnitToEoswrkdirBesideItsSource()
		{
			string name;
			string[] paths;
			Parser.Parser parser = ParserDeclarationTests.Parse(new string[] {
				"namespace {0} { public class First { int f; } }", "namespace {0} { class Second { } }" }, null, out name, out paths);
			// Generate writes each unit into an Eoswrkdir subfolder beside the file at the same
			// index in files. Only the folder itself is created here, and a.cs and b.cs never
			// exist on disk.
			string folder = Path.Combine(Path.GetTempPath(), name);
			FileInfoCollection files = new FileInfoCollection();
			files.Add(new FileInfo(Path.Combine(folder, "a.cs")));
			files.Add(new FileInfo(Path.Combine(folder, "b.cs")));
			Directory.CreateDirectory(folder);

			new CodeGenerator().Generate(parser.CCUC, files);

			string first = File.ReadAllText(Path.Combine(folder, "Eoswrkdir/a.cs"));
			string second = File.ReadAllText(Path.Combine(folder, "Eoswrkdir/b.cs"));
			Assert.Contains("public class First", first);
			// Each file receives only its own unit, paired by index.
			Assert.DoesNotContain("Second", first);
			Assert.Contains("class Second", second);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void CompiledUnitRunsThroughTheAssembly()
		{
			string name, file;
			// The source covers an aliased using, typed literals, an explicit interface property
			// and event, and two catch clauses.
			int errors = Compile("using Alias = System.Text;\nnamespace {0}\n{\n\tpublic class Calc\n\t{\n\t\tpublic static int Twice(int x) { return new Alias.StringBuilder(\"ab\").Length * x; }\n\t\tpublic static string Literals() { return (1.0 / 4) + \" \" + (1L << 40) + \" \" + (1.5m + 1); }\n\t\tpublic static int Value() { return ((IValue)new Parsed()).Value; }\n\t}\n" +
				"\tpublic interface IValue { int Value { get; } event System.EventHandler Changed; }\n\tpublic class Parsed : IValue\n\t{\n" +
				"\t\tint IValue.Value { get { try { return int.Parse(\"x\"); } catch (System.FormatException) { return 1; } catch (System.Exception) { return 2; } } }\n" +
				"\t\tevent System.EventHandler IValue.Changed { add { } remove { } }\n\t}\n}\n", out name, out file);

			Assert.Equal(0, errors);
			Type calc = Assembly.LoadFrom(Path.Combine(Path.GetTempPath(), name + ".dll")).GetType(name + ".Calc");
			// "ab" has length 2, and 2 times 21 is 42.
			Assert.Equal(42, calc.GetMethod("Twice").Invoke(null, new object[] { 21 }));
			// Literals keep their type through the generator: double division, a long shift, a decimal.
			Assert.Equal("0.25 1099511627776 2.5", calc.GetMethod("Literals").Invoke(null, null));
			// Explicit interface members keep their interface; "catch (T)" catches T alone.
			Assert.Equal(1, calc.GetMethod("Value").Invoke(null, null));
		}

		[Fact]
		public void ErrorsAreReportedAgainstTheSourceAndWarningsAloneCompile()
		{
			string name, file;
			Assert.Equal(1, Compile("namespace {0}\n{\n\tclass C\n\t{\n\t\tint M() { return \"s\"; }\n\t}\n}\n", out name, out file));
			Assert.Equal(1, Report.Errors.Count);
			// Each error is a string starting with the source path and then (line,.
			Assert.StartsWith(file + "(5,", (string)Report.Errors[0]);
			Assert.Contains("error CS0029", (string)Report.Errors[0]);

			// The unused local only draws warning CS0168, so the error count is 0 and the dll is
			// still written.
			Assert.Equal(0, Compile("namespace {0}\n{\n\tclass C\n\t{\n\t\tvoid M() { int unused; }\n\t}\n}\n", out name, out file));
			Assert.Equal(0, Report.Errors.Count);
			Assert.Contains("warning CS0168", (string)Report.Warnings[0]);
			Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), name + ".dll")));
		}
	}
}
