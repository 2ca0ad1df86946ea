using System;
using System.Collections;
using Briraria.AST;

namespace Briraria.Parser
{
	/// <summary>
	/// Statements of C# 1.x. Every statement gets the location of its first token; a statement
	/// in a collection has the collection as Parent, a branch or body its statement.
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// The declarators after the first of "const T a = 1, b = 2;": one statement each, added
		/// after the first by the statement list.
		/// </summary>
		private ArrayList moreConstantDeclarations = new ArrayList();

		/// <summary>
		/// At '{': parses a block statement.
		/// </summary>
		internal CodeBlockStatement ParseBlock()
		{
			CodeBlockStatement block = At(new CodeBlockStatement(), Current);
			ParseBody(block.Block);
			block.Block.Parent = block;
			return block;
		}

		/// <summary>
		/// At '{': parses "{ statement* }" into statements (each with the collection as Parent),
		/// going on after errors. Without '{' it reports 1514 and parses nothing.
		/// </summary>
		internal void ParseBody(CodeStatementCollection statements)
		{
			if (!Is("{"))
			{
				Expect("{");
				return;
			}
			Next();
			while (!Is("}") && Current.Kind != TokenKind.EOF)
				ParseStatementListItem(statements);
			Expect("}");
		}

		/// <summary>
		/// Parses one statement into the collection. If it consumed nothing, skips to the next
		/// ';' (consumed) or '}' of this level, so that a bad token cannot stop the parse.
		/// </summary>
		private void ParseStatementListItem(CodeStatementCollection statements)
		{
			int start = position;
			moreConstantDeclarations.Clear();
			CodeStatement s = ParseStatement();
			s.Parent = statements;
			statements.Add(s);
			foreach (CodeStatement more in moreConstantDeclarations)
			{
				more.Parent = statements;
				statements.Add(more);
			}
			moreConstantDeclarations.Clear();
			if (position != start)
				return;
			int depth = 0;
			while (Current.Kind != TokenKind.EOF && !(depth == 0 && Is("}")))
			{
				Token t = Next();
				if (t.Kind != TokenKind.Operator)
					continue;
				if (t.Text == "{")
					depth++;
				else if (t.Text == "}")
					depth--;
				else if (t.Text == ";" && depth == 0)
					break;
			}
		}

		/// <summary>
		/// Parses one statement: local declarations and labeled statements included.
		/// </summary>
		internal CodeStatement ParseStatement()
		{
			Token first = Current;
			if (first.Kind == TokenKind.Identifier && IsOperatorAt(1, ":"))
			{
				Next();
				Next();
				CodeStatement inner = ParseStatement();
				CodeLabeledStatement labeled = new CodeLabeledStatement(first.Text, inner);
				inner.Parent = labeled;
				return At(labeled, first);
			}
			if (Is("{"))
				return ParseBlock();
			if (Accept(";"))
				return At(new CodeEmptyStatement(), first);
			if (first.Kind == TokenKind.Keyword)
			{
				switch (first.Text)
				{
					case "if":
						return ParseIfStatement();
					case "switch":
						return ParseSwitchStatement();
					case "while":
					case "do":
						return ParseWhileStatement();
					case "for":
						return ParseForStatement();
					case "foreach":
						return ParseForEachStatement();
					case "break":
					case "continue":
					case "goto":
					case "return":
					case "throw":
						return ParseJumpStatement();
					case "try":
						return ParseTryStatement();
					case "lock":
						return ParseLockStatement();
					case "using":
						return ParseUsingStatement();
					case "const":
						return ParseLocalConstants();
					case "fixed":
						return ParseFixedStatement();
					case "checked":
					case "unchecked":
					case "unsafe":
						if (IsOperatorAt(1, "{"))
							return ParseBlockKeywordStatement();
						break;
				}
			}
			CodeStatement s;
			if (IsLocalDeclarationAhead() || IsPredefinedType(first) && !IsOperatorAt(1, "."))
				s = ParseLocalVariables();
			else
			{
				CodeExpression e = ParseExpression();
				s = new CodeExpressionsStatement(e);
				e.Parent = s;
			}
			Expect(";");
			return At(s, first);
		}

		/// <summary>
		/// A branch or loop body: an embedded statement. A declaration or labeled statement there
		/// is error 1023 and is wrapped in a block.
		/// </summary>
		private CodeEmbeddedStatement ParseEmbeddedStatement()
		{
			Token first = Current;
			CodeStatement s = ParseStatement();
			CodeEmbeddedStatement embedded = s as CodeEmbeddedStatement;
			if (embedded != null)
				return embedded;
			Error(1023, first, "Embedded statement cannot be a declaration or labeled statement");
			CodeBlockStatement block = At(new CodeBlockStatement(), first);
			s.Parent = block.Block;
			block.Block.Add(s);
			block.Block.Parent = block;
			return block;
		}

		/// <summary>
		/// Whether a local variable declaration starts here: a type followed by an identifier
		/// ("A.B c", "A[] c", "A* c").
		/// </summary>
		private bool IsLocalDeclarationAhead()
		{
			bool certain;
			int end = ScanTypeAhead(0, out certain);
			return end > 0 && Peek(end).Kind == TokenKind.Identifier;
		}

		/// <summary>
		/// "T a = e, b" without the ';' (statements, for initializers, using resources).
		/// </summary>
		private CodeLocalVariableDeclarationStatement ParseLocalVariables()
		{
			Token first = Current;
			CodeLocalVariableTypeExpression localType = LocalType(ParseType(), first);
			CodeExpressionCollection declarators = new CodeExpressionCollection();
			do
			{
				Token name = Current;
				string identifier = ExpectIdentifier();
				CodeExpression declarator;
				if (Accept("="))
				{
					CodeExpression init = ParseLocalInitializer();
					declarator = new CodeInitExpression(identifier, init);
					init.Parent = declarator;
				}
				else
					declarator = new CodeIdentifierExpression(identifier);
				At(declarator, name).Parent = declarators;
				declarators.Add(declarator);
			}
			while (Accept(","));
			CodeLocalVariableDeclarationStatement s = new CodeLocalVariableDeclarationStatement(localType, declarators);
			localType.Parent = s;
			declarators.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// A local initializer: expression, array initializer or "stackalloc T[n]".
		/// </summary>
		private CodeExpression ParseLocalInitializer()
		{
			Token first = Current;
			if (!Accept("stackalloc"))
				return ParseVariableInitializer();
			CodeTypeReference type = ParseNonArrayType();
			Expect("[");
			CodeExpression size = ParseExpression();
			Expect("]");
			CodeVariableInitializerExpression e = new CodeVariableInitializerExpression(type, size);
			size.Parent = e;
			return At(e, first);
		}

		/// <summary>
		/// The local type node of a declaration: the type in a type reference expression.
		/// </summary>
		private CodeLocalVariableTypeExpression LocalType(CodeTypeReference type, Token first)
		{
			CodeTypeReferenceExpression typeExpression = At(new CodeTypeReferenceExpression(type), first);
			CodeLocalVariableTypeExpression localType = new CodeLocalVariableTypeExpression(typeExpression, "");
			typeExpression.Parent = localType;
			return At(localType, first);
		}

		/// <summary>
		/// "const T a = 1, b = 2;": one statement per declarator; the first is returned, the
		/// others wait in moreConstantDeclarations.
		/// </summary>
		private CodeStatement ParseLocalConstants()
		{
			Token first = Next();
			Token typeToken = Current;
			CodeTypeReference type = ParseType();
			ArrayList all = new ArrayList();
			do
			{
				Token name = Current;
				string identifier = ExpectIdentifier();
				Expect("=");
				CodeExpression value = ParseExpression();
				CodeInitExpression init = At(new CodeInitExpression(identifier, value), name);
				value.Parent = init;
				CodeConstantDeclaratorExpression declarator = At(new CodeConstantDeclaratorExpression(init), name);
				init.Parent = declarator;
				CodeLocalVariableTypeExpression localType = LocalType(type, typeToken);
				CodeLocalConstantDeclarationStatement s = new CodeLocalConstantDeclarationStatement(localType, declarator);
				localType.Parent = s;
				declarator.Parent = s;
				all.Add(At(s, first));
			}
			while (Accept(","));
			Expect(";");
			for (int i = 1; i < all.Count; i++)
				moreConstantDeclarations.Add(all[i]);
			return (CodeStatement)all[0];
		}

		/// <summary>
		/// "( expression )" of if, switch, while, do, lock; its Parent is set by the caller.
		/// </summary>
		private CodeExpression ParseParenthesizedCondition()
		{
			Expect("(");
			CodeExpression e = ParseExpression();
			Expect(")");
			return e;
		}

		private CodeStatement ParseIfStatement()
		{
			Token first = Next();
			CodeExpression condition = ParseParenthesizedCondition();
			CodeEmbeddedStatement whenTrue = ParseEmbeddedStatement();
			CodeIfStatement s;
			if (Accept("else"))
			{
				CodeEmbeddedStatement whenFalse = ParseEmbeddedStatement();
				s = new CodeIfStatement(condition, whenTrue, whenFalse);
				whenFalse.Parent = s;
			}
			else
				s = new CodeIfStatement(condition, whenTrue);
			condition.Parent = s;
			whenTrue.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// switch: consecutive labels share one section; the collections are never null.
		/// </summary>
		private CodeStatement ParseSwitchStatement()
		{
			Token first = Next();
			CodeExpression condition = ParseParenthesizedCondition();
			CodeSwitchSectionCollection sections = new CodeSwitchSectionCollection();
			CodeSwitchStatement s = At(new CodeSwitchStatement(condition, sections), first);
			condition.Parent = s;
			Expect("{");
			while (!Is("}") && Current.Kind != TokenKind.EOF)
			{
				Token sectionStart = Current;
				CodeSwitchLabelCollection labels = new CodeSwitchLabelCollection();
				ArrayList labelExpressions = new ArrayList();
				while (Is("case") || Is("default"))
				{
					if (Next().Text == "case")
					{
						CodeExpression label = ParseExpression();
						labelExpressions.Add(label);
						labels.Add(new CodeSwitchLabel(label));
					}
					else
						labels.Add(new CodeSwitchLabel());
					Expect(":");
				}
				CodeStatementCollection statements = new CodeStatementCollection();
				if (labelExpressions.Count == 0 && labels.Count == 0)
				{
					// A statement before any label: reported, parsed and dropped.
					Error(1003, sectionStart, "Syntax error, 'case' expected");
					ParseStatementListItem(statements);
					continue;
				}
				while (!Is("case") && !Is("default") && !Is("}") && Current.Kind != TokenKind.EOF)
					ParseStatementListItem(statements);
				CodeSwitchSection section = At(new CodeSwitchSection(labels, statements), sectionStart);
				foreach (CodeExpression label in labelExpressions)
					label.Parent = section;
				statements.Parent = section;
				section.Parent = s;
				sections.Add(section);
			}
			Expect("}");
			return s;
		}

		/// <summary>
		/// while (c) s / do s while (c);
		/// </summary>
		private CodeStatement ParseWhileStatement()
		{
			Token first = Next();
			CodeExpression condition;
			CodeEmbeddedStatement body;
			CodeIterationsStatement s;
			if (first.Text == "while")
			{
				condition = ParseParenthesizedCondition();
				body = ParseEmbeddedStatement();
				s = new CodeWhileStatement(condition, body);
			}
			else
			{
				body = ParseEmbeddedStatement();
				Expect("while");
				condition = ParseParenthesizedCondition();
				Expect(";");
				s = new CodeDoWhileStatement(condition, body);
			}
			condition.Parent = s;
			body.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// for (init; c; iterators) s, the initializer a local declaration or an expression list.
		/// </summary>
		private CodeStatement ParseForStatement()
		{
			Token first = Next();
			Expect("(");
			CodeLocalVariableDeclarationStatement declaration = null;
			CodeExpressionCollection initializers = new CodeExpressionCollection();
			if (IsLocalDeclarationAhead())
				declaration = ParseLocalVariables();
			else if (!Is(";"))
				ParseExpressionList(initializers);
			Expect(";");
			CodeExpression condition = Is(";") ? null : ParseExpression();
			Expect(";");
			CodeExpressionCollection iterators = new CodeExpressionCollection();
			if (!Is(")"))
				ParseExpressionList(iterators);
			Expect(")");
			CodeEmbeddedStatement body = ParseEmbeddedStatement();
			CodeForStatement s;
			if (declaration != null)
			{
				s = new CodeForStatement(declaration, condition, iterators, body);
				declaration.Parent = s;
			}
			else
			{
				s = new CodeForStatement(initializers, condition, iterators, body);
				initializers.Parent = s;
			}
			if (condition != null)
				condition.Parent = s;
			iterators.Parent = s;
			body.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// "e, e, …" into the collection (for initializers and iterators).
		/// </summary>
		private void ParseExpressionList(CodeExpressionCollection list)
		{
			do
			{
				CodeExpression e = ParseExpression();
				e.Parent = list;
				list.Add(e);
			}
			while (Accept(","));
		}

		private CodeStatement ParseForEachStatement()
		{
			Token first = Next();
			Expect("(");
			CodeTypeReference type = ParseType();
			string identifier = ExpectIdentifier();
			Expect("in");
			CodeExpression collection = ParseExpression();
			Expect(")");
			CodeEmbeddedStatement body = ParseEmbeddedStatement();
			CodeForEachStatement s = new CodeForEachStatement(type, identifier, collection, body);
			collection.Parent = s;
			body.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// break, continue, goto (label, case, default), return and throw.
		/// </summary>
		private CodeStatement ParseJumpStatement()
		{
			Token first = Next();
			CodeJumpStatement s;
			CodeExpression e = null;
			switch (first.Text)
			{
				case "break":
					s = new CodeBreakStatement();
					break;
				case "continue":
					s = new CodeContinueStatement();
					break;
				case "goto":
					if (Accept("case"))
					{
						e = ParseExpression();
						s = new CodeGotoStatement(e);
					}
					else if (Accept("default"))
						s = new CodeGotoStatement();
					else
						s = new CodeGotoStatement(ExpectIdentifier());
					break;
				case "return":
					if (!Is(";"))
						e = ParseExpression();
					s = new CodeReturnStatement(e);
					break;
				default:
					if (!Is(";"))
						e = ParseExpression();
					s = new CodeThrowStatement(e);
					break;
			}
			if (e != null)
				e.Parent = s;
			Expect(";");
			return At(s, first);
		}

		/// <summary>
		/// try B catch (T x) C catch {D} finally F; neither catch nor finally is 1524.
		/// </summary>
		private CodeStatement ParseTryStatement()
		{
			Token first = Next();
			CodeBlockStatement block = ParseBlock();
			CatchClauseCollection catches = new CatchClauseCollection();
			while (Is("catch"))
			{
				Token catchToken = Next();
				CatchArgs args;
				if (Accept("("))
				{
					CodeTypeReference type = ParseType();
					string identifier = IsIdentifier() ? Next().Text : null;
					Expect(")");
					args = new CatchArgs(type, identifier);
				}
				else
					args = new CatchArgs();
				CatchClause clause = new CatchClause(args, ParseBlock(), Location(catchToken));
				args.Parent = clause;
				clause.Block.Parent = clause;
				catches.Add(clause);
			}
			CodeBlockStatement finallyBlock = null;
			if (Accept("finally"))
				finallyBlock = ParseBlock();
			CodeTryStatement s;
			if (catches.Count == 0 && finallyBlock == null)
			{
				Error(1524, Current, "Expected catch or finally");
				s = new CodeTryStatement(block);
			}
			else if (catches.Count == 0)
				s = new CodeTryStatement(block, finallyBlock);
			else if (finallyBlock == null)
				s = new CodeTryStatement(block, catches);
			else
				s = new CodeTryStatement(block, catches, finallyBlock);
			block.Parent = s;
			foreach (CatchClause clause in catches)
				clause.Parent = s;
			if (finallyBlock != null)
				finallyBlock.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// checked { }, unchecked { }, unsafe { }.
		/// </summary>
		private CodeStatement ParseBlockKeywordStatement()
		{
			Token first = Next();
			CodeBlockStatement block = ParseBlock();
			CodeEmbeddedStatement s;
			if (first.Text == "checked")
				s = new CodeCheckedStatement(block);
			else if (first.Text == "unchecked")
				s = new CodeUnCheckedStatement(block);
			else
				s = new CodeUnsafeStatement(block);
			block.Parent = s;
			return At(s, first);
		}

		private CodeStatement ParseLockStatement()
		{
			Token first = Next();
			CodeExpression e = ParseParenthesizedCondition();
			CodeEmbeddedStatement body = ParseEmbeddedStatement();
			CodeLockStatement s = new CodeLockStatement(e, body);
			e.Parent = s;
			body.Parent = s;
			return At(s, first);
		}

		/// <summary>
		/// using (T x = e) s / using (e) s.
		/// </summary>
		private CodeStatement ParseUsingStatement()
		{
			Token first = Next();
			CodeUsingStatement s = At(new CodeUsingStatement(), first);
			Expect("(");
			if (IsLocalDeclarationAhead())
			{
				s.VariableDeclaration = ParseLocalVariables();
				s.VariableDeclaration.Parent = s;
			}
			else
			{
				s.Expression = ParseExpression();
				s.Expression.Parent = s;
			}
			Expect(")");
			s.Statement = ParseEmbeddedStatement();
			s.Statement.Parent = s;
			return s;
		}

		/// <summary>
		/// fixed (…) s: the AST cannot hold it (-304); header and body are skipped, an empty
		/// statement stands in.
		/// </summary>
		private CodeStatement ParseFixedStatement()
		{
			Token first = Next();
			Error(-304, first, "The fixed statement cannot be represented");
			if (Is("("))
			{
				position += ClosingParenthesis(0);
				Next();
			}
			ParseEmbeddedStatement();
			return At(new CodeEmptyStatement(), first);
		}
	}
}
