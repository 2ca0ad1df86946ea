using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeLinePragma
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeLinePragma : CodeObjectBase 
	{
		/// <summary>
		/// Shared sentinel for unknown locations, with line -1 and column 0. It is one shared
		/// instance, so setting its properties changes it for every user.
		/// </summary>
		public static readonly CodeLinePragma Undefined = new CodeLinePragma("Unknown File", -1, 0);
		private string fileName;
		private int lineNumber;
		private int colNumber;

		/// <summary>
		/// Initializes CodeLinePragma with the given file and line number.
		/// </summary>
		/// <param name="fileName">name of the file</param>
		/// <param name="lineNumber">line number</param>
		public CodeLinePragma(string fileName, int lineNumber) 
		{
			this.fileName = fileName;
			this.lineNumber = lineNumber;
			// The column defaults to 0 when only a line is given.
			this.colNumber = 0;
		}

		/// <summary>
		/// Initializes CodeLinePragma with the given file and line number.
		/// </summary>
		/// <param name="fileName">name of the file</param>
		/// <param name="lineNumber">line number</param>
		/// <param name="colNumber">column number</param>
		public CodeLinePragma(string fileName, int lineNumber, int colNumber)
		{
			this.fileName = fileName;
			this.lineNumber = lineNumber;
			this.colNumber = colNumber;
		}

		/// <summary>
		/// Gets or sets the file name.
		/// </summary>
		public string FileName 
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// Gets or sets the line number.
		/// </summary>
		public int LineNumber
		{
			get { return lineNumber; }
			set { lineNumber = value; }
		}

		/// <summary>
		/// Gets or sets the column number.
		/// </summary>
		public int ColNumber
		{
			get { return colNumber; }
			set { colNumber = value; }
		}

		/// <summary>
		/// Gets the string represenating this file name line number pair.
		/// </summary>
		/// <returns>string representation</returns>
		public override string ToString() 
		{
			// Dashes separate the parts; for example "a.cs", 12, 3 gives "a.cs-12-3".
			return fileName + "-" + lineNumber + "-" + colNumber;
		}
	}
}
