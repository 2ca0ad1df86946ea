using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Briraria.AST;
using Briraria.Utils;

namespace Briraria.Parser
{
	/// <summary>
	/// Parses Briraria source files (C# 1.x with the aspect syntax) into one CodeCompileUnit a file;
	/// every type is also registered under CodeNamespace.Root. Errors go to Report and the writer.
	/// A hand-written recursive descent parser over the tokens of the Lexer, split over several files.
	/// </summary>
	public partial class Parser
	{
		private TextWriter errorReporter;
		private CodeCompileUnitCollection ccuc = new CodeCompileUnitCollection();
		private List<Token> tokens = new List<Token>();
		private int position;
		private string fileName;
		private Token lastErrorToken;

		/// <summary>
		/// Initializes a parser writing its diagnostics to the given writer (null: nowhere).
		/// </summary>
		/// <param name="errorReporter">writer of the error lines, or null</param>
		public Parser(TextWriter errorReporter)
		{
			this.errorReporter = errorReporter;
		}

		/// <summary>
		/// The compile units parsed so far, one a file in the order given.
		/// </summary>
		public CodeCompileUnitCollection CCUC
		{
			get { return ccuc; }
		}

		/// <summary>
		/// Parses the files, each starting from the given preprocessor symbols, and adds a compile
		/// unit for each readable file to CCUC.
		/// </summary>
		/// <param name="files">the source files</param>
		/// <param name="defines">the symbols defined at the start of every file, or null</param>
		public void Parse(string[] files, string[] defines)
		{
			if (files == null || files.Length == 0)
			{
				Report.Error(2008, "No inputs specified");
				if (errorReporter != null)
					errorReporter.WriteLine(Report.Errors[Report.Errors.Count - 1]);
				return;
			}
			foreach (string file in files)
			{
				string text;
				fileName = file;
				try
				{
					text = ReadSource(file);
				}
				catch (Exception e)
				{
					Error(2001, null, "Source file '" + file + "' could not be read: " + e.Message);
					continue;
				}
				CodeCompileUnit ccu = new CodeCompileUnit();
				ccu.SourceLocation = new CodeLinePragma(file, 1, 1);
				ccuc.Add(ccu);
				try
				{
					tokens = new Lexer(this, text, defines).Tokenize();
					position = 0;
					lastErrorToken = null;
					ParseCompilationUnit(ccu);
				}
				catch (Exception e)
				{
					// No exception escapes for bad input: report it against the current token.
					Error(-300, Current, "Internal parser error: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Reads a source file as UTF-8, or as the encoding its byte order mark names.
		/// </summary>
		private static string ReadSource(string file)
		{
			using (StreamReader reader = new StreamReader(file, Encoding.UTF8, true))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// The current token.
		/// </summary>
		internal Token Current
		{
			get { return Peek(0); }
		}

		/// <summary>
		/// The token n places ahead of the current one; the end of file past the end.
		/// </summary>
		internal Token Peek(int n)
		{
			int i = position + n;
			if (i < tokens.Count)
				return tokens[i];
			return tokens[tokens.Count - 1];
		}

		/// <summary>
		/// Consumes and returns the current token (the end of file is never passed).
		/// </summary>
		internal Token Next()
		{
			Token t = Current;
			if (position < tokens.Count - 1)
				position++;
			return t;
		}

		/// <summary>
		/// True when the current token is the keyword or operator given.
		/// </summary>
		internal bool Is(string text)
		{
			Token t = Current;
			return (t.Kind == TokenKind.Keyword || t.Kind == TokenKind.Operator) && t.Text == text;
		}

		/// <summary>
		/// True when the current token is an identifier.
		/// </summary>
		internal bool IsIdentifier()
		{
			return Current.Kind == TokenKind.Identifier;
		}

		/// <summary>
		/// True when the current token is the identifier given (a contextual word).
		/// </summary>
		internal bool IsWord(string text)
		{
			return Current.Kind == TokenKind.Identifier && Current.Text == text;
		}

		/// <summary>
		/// Consumes the current token if it is the keyword or operator given.
		/// </summary>
		internal bool Accept(string text)
		{
			if (!Is(text))
				return false;
			Next();
			return true;
		}

		/// <summary>
		/// Consumes the keyword or operator given, or reports the error csc gives for its absence
		/// and returns the current token without consuming it.
		/// </summary>
		internal Token Expect(string text)
		{
			if (Is(text))
				return Next();
			switch (text)
			{
				case ";":
					// As csc does, at the end of the token before, which may be on an earlier line.
					Token before = position > 0 ? tokens[position - 1] : Current;
					Error(1002, Current, before.Line, before.Column + before.Text.Length, "; expected");
					break;
				case ")":
					Error(1026, Current, ") expected");
					break;
				case "}":
					Error(1513, Current, "} expected");
					break;
				case "{":
					Error(1514, Current, "{ expected");
					break;
				default:
					Error(1003, Current, "Syntax error, '" + text + "' expected");
					break;
			}
			return Current;
		}

		/// <summary>
		/// Consumes an identifier and returns its name, or reports 1001 and returns "".
		/// </summary>
		internal string ExpectIdentifier()
		{
			if (IsIdentifier())
				return Next().Text;
			Error(1001, Current, "Identifier expected");
			return "";
		}

		/// <summary>
		/// The location of a token in the current file.
		/// </summary>
		internal CodeLinePragma Location(Token t)
		{
			return new CodeLinePragma(fileName, t.Line, t.Column);
		}

		/// <summary>
		/// Reports an error at a token (at no place when the token is null) to Report and the writer.
		/// A second error at the same token is dropped, so one fault gives one error.
		/// </summary>
		internal void Error(int code, Token t, string message)
		{
			Error(code, t, t == null ? 0 : t.Line, t == null ? 0 : t.Column, message);
		}

		/// <summary>
		/// Reports an error found at a token at the line and column given (at most one a token).
		/// </summary>
		private void Error(int code, Token t, int line, int column, string message)
		{
			if (t != null && t == lastErrorToken)
				return;
			lastErrorToken = t;
			Error(code, line, column, message);
		}

		/// <summary>
		/// Reports an error at a line and column of the current file (lexer and preprocessor).
		/// </summary>
		internal void Error(int code, int line, int column, string message)
		{
			Report.Error(code, fileName, line, column, message);
			if (errorReporter != null)
				errorReporter.WriteLine(Report.Errors[Report.Errors.Count - 1]);
		}

		/// <summary>
		/// Reports a warning at a line and column of the current file.
		/// </summary>
		internal void Warning(int code, int line, int column, string message)
		{
			Report.Warning(code, fileName, line, column, message);
			if (errorReporter != null)
				errorReporter.WriteLine(Report.Warnings[Report.Warnings.Count - 1]);
		}
	}
}
