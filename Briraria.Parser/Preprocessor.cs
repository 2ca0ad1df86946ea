using System;
using System.Collections;

namespace Briraria.Parser
{
	/// <summary>
	/// The preprocessor state of one file: its symbols, the #if stack and the open #regions.
	/// The Lexer hands it each directive line; it tells the Lexer whether text is active.
	/// </summary>
	internal class Preprocessor
	{
		/// <summary>
		/// One level of #if: whether its text is active, whether one branch was taken,
		/// whether the enclosing text is active and whether #else was seen.
		/// </summary>
		private class Condition
		{
			public bool Active;
			public bool Taken;
			public bool ParentActive;
			public bool SawElse;
		}

		private Parser parser;
		private Hashtable symbols = new Hashtable();
		private Stack conditions = new Stack();
		private int regions;
		private string expression;
		private int index;
		private bool badExpression;

		/// <summary>
		/// Initializes the state of a file with the given symbols defined.
		/// </summary>
		public Preprocessor(Parser parser, string[] defines)
		{
			this.parser = parser;
			if (defines != null)
				foreach (string symbol in defines)
					if (symbol != null && symbol.Trim().Length > 0)
						symbols[symbol.Trim()] = true;
		}

		/// <summary>
		/// True when the text at this point is compiled (not in a false #if branch).
		/// </summary>
		public bool Active
		{
			get { return conditions.Count == 0 || ((Condition)conditions.Peek()).Active; }
		}

		/// <summary>
		/// Processes one directive. In inactive text only the conditional directives count.
		/// Returns the new line delta when the directive is #line, else the one given.
		/// </summary>
		/// <param name="name">the directive word</param>
		/// <param name="argument">the rest of the line</param>
		/// <param name="line">the reported line of the directive</param>
		/// <param name="column">the column of the '#'</param>
		/// <param name="seenToken">whether a token came before in the file</param>
		/// <param name="physicalLine">the physical line of the directive</param>
		/// <param name="lineDelta">the current difference between reported and physical lines</param>
		public int Directive(string name, string argument, int line, int column, bool seenToken, int physicalLine, int lineDelta)
		{
			Condition top = conditions.Count == 0 ? null : (Condition)conditions.Peek();
			switch (name)
			{
				case "if":
				{
					Condition c = new Condition();
					c.ParentActive = Active;
					c.Active = c.ParentActive && Evaluate(StripComment(argument), line, column);
					c.Taken = c.Active;
					conditions.Push(c);
					return lineDelta;
				}
				case "elif":
					if (top == null || top.SawElse)
					{
						parser.Error(1028, line, column, "Unexpected preprocessor directive");
						return lineDelta;
					}
					if (top.Taken || !top.ParentActive)
						top.Active = false;
					else
						top.Active = top.Taken = Evaluate(StripComment(argument), line, column);
					return lineDelta;
				case "else":
					if (top == null || top.SawElse)
					{
						parser.Error(1028, line, column, "Unexpected preprocessor directive");
						return lineDelta;
					}
					top.SawElse = true;
					top.Active = top.ParentActive && !top.Taken;
					top.Taken = true;
					return lineDelta;
				case "endif":
					if (top == null)
						parser.Error(1028, line, column, "Unexpected preprocessor directive");
					else
						conditions.Pop();
					return lineDelta;
			}
			if (!Active)
				return lineDelta;
			switch (name)
			{
				case "define":
				case "undef":
					if (seenToken)
						parser.Error(1032, line, column, "Cannot define/undefine preprocessor symbols after first token in file");
					else if (name == "define")
						symbols[StripComment(argument).Trim()] = true;
					else
						symbols.Remove(StripComment(argument).Trim());
					break;
				case "region":
					regions++;
					break;
				case "endregion":
					if (regions == 0)
						parser.Error(1028, line, column, "Unexpected preprocessor directive");
					else
						regions--;
					break;
				case "line":
					return LineDirective(StripComment(argument).Trim(), line, column, physicalLine, lineDelta);
				case "error":
					parser.Error(1029, line, column, "#error: '" + argument.Trim() + "'");
					break;
				case "warning":
					parser.Warning(1030, line, column, "#warning: '" + argument.Trim() + "'");
					break;
				default:
					parser.Error(1024, line, column, "Preprocessor directive expected");
					break;
			}
			return lineDelta;
		}

		/// <summary>
		/// Reports what is left open at the end of the file.
		/// </summary>
		public void End(int line, int column)
		{
			if (conditions.Count > 0)
				parser.Error(1027, line, column, "#endif directive expected");
			if (regions > 0)
				parser.Error(1038, line, column, "#endregion directive expected");
		}

		/// <summary>
		/// "#line N ["file"]", "#line default" or "#line hidden": gives the new line delta.
		/// The file name is never changed (SourceLocation keeps the real file).
		/// </summary>
		private int LineDirective(string argument, int line, int column, int physicalLine, int lineDelta)
		{
			if (argument == "default")
				return 0;
			if (argument == "hidden")
				return lineDelta;
			int end = 0;
			while (end < argument.Length && Char.IsDigit(argument[end]))
				end++;
			int number;
			if (end == 0 || !Int32.TryParse(argument.Substring(0, end), out number) || number <= 0)
			{
				parser.Error(1576, line, column, "The line number specified for #line directive is missing or invalid");
				return lineDelta;
			}
			return number - (physicalLine + 1);
		}

		/// <summary>
		/// Drops a trailing // comment.
		/// </summary>
		private static string StripComment(string text)
		{
			int i = text.IndexOf("//");
			return i < 0 ? text : text.Substring(0, i);
		}

		/// <summary>
		/// Evaluates a #if/#elif expression of symbols, true, false, !, ==, !=, &amp;&amp;, || and ( ).
		/// </summary>
		private bool Evaluate(string text, int line, int column)
		{
			expression = text;
			index = 0;
			badExpression = false;
			bool value = EvaluateOr();
			SkipBlanks();
			if (badExpression || index < expression.Length)
			{
				parser.Error(1517, line, column, "Invalid preprocessor expression");
				return false;
			}
			return value;
		}

		private bool EvaluateOr()
		{
			bool value = EvaluateAnd();
			while (Accept("||"))
				value = EvaluateAnd() | value;
			return value;
		}

		private bool EvaluateAnd()
		{
			bool value = EvaluateEquality();
			while (Accept("&&"))
				value = EvaluateEquality() & value;
			return value;
		}

		private bool EvaluateEquality()
		{
			bool value = EvaluateUnary();
			while (true)
			{
				if (Accept("=="))
					value = value == EvaluateUnary();
				else if (Accept("!="))
					value = value != EvaluateUnary();
				else
					return value;
			}
		}

		private bool EvaluateUnary()
		{
			if (Accept("!"))
				return !EvaluateUnary();
			if (Accept("("))
			{
				bool value = EvaluateOr();
				if (!Accept(")"))
					badExpression = true;
				return value;
			}
			SkipBlanks();
			int start = index;
			while (index < expression.Length && (Char.IsLetterOrDigit(expression[index]) || expression[index] == '_'))
				index++;
			if (index == start)
			{
				badExpression = true;
				return false;
			}
			string symbol = expression.Substring(start, index - start);
			if (symbol == "true")
				return true;
			if (symbol == "false")
				return false;
			return symbols.ContainsKey(symbol);
		}

		private bool Accept(string op)
		{
			SkipBlanks();
			if (String.CompareOrdinal(expression, index, op, 0, op.Length) != 0)
				return false;
			// "!" must not take the first half of "!=".
			if (op == "!" && index + 1 < expression.Length && expression[index + 1] == '=')
				return false;
			index += op.Length;
			return true;
		}

		private void SkipBlanks()
		{
			while (index < expression.Length && Char.IsWhiteSpace(expression[index]))
				index++;
		}
	}
}
