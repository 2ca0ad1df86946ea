using System;

namespace Briraria.Parser
{
	/// <summary>
	/// The kinds of tokens the lexer gives the parser.
	/// </summary>
	internal enum TokenKind
	{
		/// <summary>
		/// A name, written without '@'; contextual words (get, set, aspect, ...) are identifiers.
		/// </summary>
		Identifier,
		/// <summary>
		/// One of the 77 C# keywords, true, false and null included.
		/// </summary>
		Keyword,
		/// <summary>
		/// A number, character or string; the value is kept boxed in its CLR type.
		/// </summary>
		Literal,
		/// <summary>
		/// A punctuator or an operator.
		/// </summary>
		Operator,
		/// <summary>
		/// The end of a file.
		/// </summary>
		EOF
	}
}
