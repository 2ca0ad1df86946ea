/*
 * Drives CoverageInfoCollector, a writer over a TextBox and a CodeCoveragePointCollection, with
 * text containing <CodeCov>key</CodeCov> markers. A marker for a known key increments that point
 * and is replaced in the box by a message carrying the count from before the increment. A marker
 * for an unknown key leaves no text behind, and all other text passes through to the box. Display
 * prints each point with its count, followed by the percentage of points hit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CoverageUtils;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// CoverageInfoCollector as the console writer of the tests (needs a display: xvfb-run -a).
	/// </summary>
	public class CoverageTests
	{
		/// <summary>
		/// Every key starts with value 0, as the unwritten key K:f.cs:2 shows at the end of the
		/// first test.
		/// </summary>
		private static CodeCoveragePointCollection Points(params string[] keys)
		{
			CodeCoveragePointCollection points = new CodeCoveragePointCollection();
			foreach (string key in keys)
				points.Add(key);
			return points;
		}

		[Fact]
		public void MarkersAreCountedAndOtherTextGoesToTheBox()
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			CodeCoveragePointCollection points = Points("K:f.cs:1", "K:f.cs:2");
			CoverageInfoCollector collector = new CoverageInfoCollector(box, points);
			collector.Write("a<CodeCov>K:f.cs:1</CodeCov>b");
			// X:g.cs:9 is not in the collection, so it adds no text here and no point later
			// (Contains returns null for it).
			collector.Write("<CodeCov>K:f.cs:1</CodeCov><CodeCov>X:g.cs:9</CodeCov>c");
			// Text written before the box has a handle shows once the handle exists.
			Assert.Equal("", box.Text);
			box.CreateControl();
			IntPtr handle = box.Handle;
			collector.WriteLine("d");
			// The messages show 0 and then 1, which are the counts before each hit, while the
			// stored value ends at 2.
			Assert.Equal("a" + "This came from the test program K:f.cs:1 and hashtable and coverage point is: 0" + "b"
				+ "This came from the test program K:f.cs:1 and hashtable and coverage point is: 1" + "c" + "d\r\n", box.Text);
			Assert.Equal(2, points.Contains("K:f.cs:1").value);
			Assert.Equal(0, points.Contains("K:f.cs:2").value);
			Assert.Null(points.Contains("X:g.cs:9"));
		}

		[Fact]
		public void DisplayGivesEachPointAndThePercentage()
		{
			CodeCoveragePointCollection points = Points("K:f.cs:1", "K:f.cs:2", "K:f.cs:3", "K:f.cs:4");
			CoverageInfoCollector collector = new CoverageInfoCollector(new TextBox(), points);
			// Three of the four keys are hit, giving 75. K:f.cs:4 is hit twice, so its entry reads
			// ":2".
			collector.Write("<CodeCov>K:f.cs:1</CodeCov><CodeCov>K:f.cs:3</CodeCov><CodeCov>K:f.cs:4</CodeCov><CodeCov>K:f.cs:4</CodeCov>");
			StringWriter sw = new StringWriter();
			collector.Display(sw);
			string table = sw.ToString();
			Assert.Contains("K:f.cs:4:2", table);
			Assert.Contains("K:f.cs:2:0", table);
			Assert.Contains("    Percentage Coverage for this Concern was :75", table);
			Assert.Contains("    Number of join points instrumented :4", table);
		}
	}
}
