/*
 * Sits as a TextWriter in front of a Windows Forms text box, passing ordinary output to the box
 * and pulling out text wrapped in <CodeCov>...</CodeCov> tags. Each wrapped name found in the
 * shared coverage collection has its count raised. Text written before the box has a window handle
 * is held in a buffer and flushed when the handle is created or on the next append. Display later
 * lists every point's count and the share of points hit at least once.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Text;

namespace CoverageUtils
{
	/// <summary>
	/// Implements the functionality of collecting the points where the code coverage points are found.
	/// </summary>

	public class CoverageInfoCollector : TextWriter{

		private System.Windows.Forms.TextBoxBase textBox;
		private StringBuilder sb = null;
		/// <summary>
		/// Kept across calls, so a start tag seen in one Write still routes text to Collect until
		/// an end tag arrives in a later Write.
		/// </summary>
		private bool isFiltering;
		private string filterTag;
		private CodeCoveragePointCollection collection;
		private string startTag, endTag;
		private int startTagLen, endTagLen;

		public CodeCoveragePointCollection Collection  {
			get {return collection;}
		}
        						
		/// <summary>
		/// Both constructors do the same setup; the TextBoxBase field accepts either box type.
		/// </summary>
		public CoverageInfoCollector(System.Windows.Forms.TextBox textBox, CodeCoveragePointCollection collection) {
			this.textBox = textBox;
			this.textBox.HandleCreated += new EventHandler(OnHandleCreated);
			isFiltering = false;
			filterTag = "CodeCov";
			startTag = "<" + filterTag + ">";
			endTag = "</" + filterTag + ">";
			startTagLen = startTag.Length;
			endTagLen = endTag.Length;
			this.collection = collection;
		}

		public CoverageInfoCollector(System.Windows.Forms.RichTextBox textBox, CodeCoveragePointCollection collection) {
			this.textBox = textBox;
			this.textBox.HandleCreated += new EventHandler(OnHandleCreated);
			isFiltering = false;
			filterTag = "CodeCov";
			startTag = "<" + filterTag + ">";
			endTag = "</" + filterTag + ">";
			startTagLen = startTag.Length;
			endTagLen = endTag.Length;
			this.collection = collection;
		}

		public override void Write(char c) {
			Write(c.ToString());
		}
		public void Display(System.IO.TextWriter writer) {
			double covered=0;
			System.Collections.IDictionaryEnumerator enumerator = collection.GetEnumerator();
			while(enumerator.MoveNext()){
				if( ((CodeCoveragePoint) enumerator.Value).value > 0){
					covered++;
				}
				writer.WriteLine(enumerator.Key+":"+((CodeCoveragePoint) enumerator.Value).value);		    	    
			}
			// Points with a count above zero over all points, e.g. 3 of 4 gives 75; an empty
			// collection gives 0/0, which is NaN for a double.
			double percent = (covered*100)/(collection.Count);
			writer.WriteLine("---------------------------------------------------------------------------------------------");
			writer.WriteLine("    Percentage Coverage for this Concern was :"+percent.ToString());
			writer.WriteLine("---------------------------------------------------------------------------------------------");
            writer.WriteLine("    Number of join points instrumented :"+collection.Count);
			writer.WriteLine("---------------------------------------------------------------------------------------------");
		}
		/// <summary>
		/// Splits at the first tag and recurses on the rest; "a&lt;CodeCov&gt;X&lt;/CodeCov&gt;b"
		/// sends "a" to the box, collects "X", then sends "b". While filtering, a string with no
		/// end tag is dropped.
		/// </summary>
		public override void Write(string s) {
			if(isFiltering) {
				int index = s.IndexOf(endTag);
				if(index != -1) {
					Collect(s.Substring(0, index));

					isFiltering = false;
					Write(s.Substring(index + endTagLen));
				}
			}
			else {
				int index = s.IndexOf(startTag);
				if(index != -1) {
					WriteToMain(s.Substring(0, index));
					isFiltering = true;
					Write(s.Substring(index + startTagLen));
				}
				else {
					WriteToMain(s);
				}
			}
		}
		private void WriteToMain(string s) {
			if(textBox.IsHandleCreated)
				AppendText(s);
			else
				BufferText(s);
		}
		private void BufferText(string s) {
			if(sb == null)
				sb = new StringBuilder();
			sb.Append(s);
		}
		/// <summary>
		/// Buffered text goes out first so output keeps its order.
		/// </summary>
		private void AppendText(string s) {
			if(sb != null) {
				textBox.AppendText(sb.ToString());
				sb = null;
			}
			textBox.AppendText(s);
		}
		private void OnHandleCreated(object sender, EventArgs e) {
			if(sb != null) {
				textBox.AppendText(sb.ToString());
				sb = null;
			}
		}
		/// <summary>
		/// Names not in the collection are ignored; the message shows the count before it is
		/// raised.
		/// </summary>
		private void Collect(string s) {
			CodeCoveragePoint p;
			p = collection.Contains(s);

			if (p != null){
				WriteToMain("This came from the test program "+s+" and hashtable and coverage point is: "+ p.value);
			}
			if(p != null){
				p.value++;
			}
		}
		public override void WriteLine(string s) {
			Write(s + "\r\n");
		}

		public override System.Text.Encoding Encoding {   
			get{ return System.Text.Encoding.Default; }
		}
		/// <summary>
		/// A null lease keeps this remotable object alive without expiry.
		/// </summary>
		public override Object InitializeLifetimeService() {   
			return null;
		}
	}
}
