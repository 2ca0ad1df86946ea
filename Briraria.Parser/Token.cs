using System;

namespace Briraria.Parser
{
	/// <summary>
	/// One token of a source file, with its place.
	/// </summary>
	internal class Token
	{
		/// <summary>
		/// The kind of the token.
		/// </summary>
		public TokenKind Kind;
		/// <summary>
		/// The text: the name without '@', the keyword, the operator, or a literal's source text.
		/// </summary>
		public string Text;
		/// <summary>
		/// The value of a literal (int, uint, long, ulong, float, double, decimal, char or string).
		/// </summary>
		public object Value;
		/// <summary>
		/// The line, from 1 (after #line).
		/// </summary>
		public int Line;
		/// <summary>
		/// The column, from 1.
		/// </summary>
		public int Column;
		/// <summary>
		/// True for a verbatim string literal (@"...").
		/// </summary>
		public bool IsVerbatim;

		/// <summary>
		/// Makes a token.
		/// </summary>
		public Token(TokenKind kind, string text, object value, int line, int column)
		{
			Kind = kind;
			Text = text;
			Value = value;
			Line = line;
			Column = column;
		}

		/// <summary>
		/// Gives the text of the token.
		/// </summary>
		public override string ToString()
		{
			return Kind == TokenKind.EOF ? "end-of-file" : Text;
		}
	}
}
