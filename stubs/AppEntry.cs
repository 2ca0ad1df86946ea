// Stand-in: replaces NUnit.Gui.AppEntry.NUnitMain of the modified NUnit GUI, which is not
// available (NUnit 2.6's GUI has only AppEntry.Main). This one shows a window with a text box, runs
// the assembly's tests in-process with NUnit 2.6 core while a CoverageInfoCollector over the box is
// the console writer, then writes "N passed, N failed" and the coverage table to the box and to
// standard output.
using System;
using System.IO;
using System.Windows.Forms;
using CoverageUtils;
using NUnit.Core;

namespace NUnit.Gui
{
	/// <summary>
	/// Runs the tests of an assembly and shows their coverage.
	/// </summary>
	public class AppEntry
	{
		/// <summary>
		/// Runs the tests of assembly, counting the coverage markers of their output into points,
		/// and keeps the window open until it is closed. noload and config are not used.
		/// </summary>
		public static int NUnitMain(bool noload, string config, string assembly, CodeCoveragePointCollection points)
		{
			Form form = new Form();
			form.Text = "CodeCov - " + assembly;
			form.Width = 800;
			form.Height = 600;
			TextBox textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Dock = DockStyle.Fill;
			form.Controls.Add(textBox);
			CoverageInfoCollector collector = new CoverageInfoCollector(textBox, points);

			CoreExtensions.Host.InitializeService();
			SimpleTestRunner runner = new SimpleTestRunner();
			if (!runner.Load(new TestPackage(Path.GetFullPath(assembly))))
			{
				string message = "No tests could be loaded from " + assembly;
				collector.WriteLine(message);
				Console.WriteLine(message);
			}
			else
			{
				ResultCounter counter = new ResultCounter();
				TextWriter old = Console.Out;
				// SimpleTestRunner runs on this thread and writes test output to Console.Out.
				Console.SetOut(collector);
				try
				{
					runner.Run(counter, TestFilter.Empty, false, LoggingThreshold.Off);
				}
				finally
				{
					Console.SetOut(old);
				}
				string summary = counter.Passed + " passed, " + counter.Failed + " failed";
				collector.WriteLine(summary);
				collector.Display(collector);
				Console.WriteLine(summary);
				collector.Display(Console.Out);
			}
			Application.Run(form);
			return 0;
		}

		/// <summary>
		/// Counts the passed and the failed test cases.
		/// </summary>
		private class ResultCounter : EventListener
		{
			public int Passed = 0;
			public int Failed = 0;

			public void TestFinished(TestResult result)
			{
				if (result.IsSuccess)
					Passed++;
				else if (result.IsFailure || result.IsError)
					Failed++;
			}

			public void RunStarted(string name, int testCount) { }
			public void RunFinished(TestResult result) { }
			public void RunFinished(Exception exception) { }
			public void SuiteStarted(TestName testName) { }
			public void SuiteFinished(TestResult result) { }
			public void TestStarted(TestName testName) { }
			public void TestOutput(TestOutput testOutput) { }
			public void UnhandledException(Exception exception) { }
		}
	}
}
