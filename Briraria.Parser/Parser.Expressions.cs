using System;
using System.Collections;
using Briraria.AST;

namespace Briraria.Parser
{
	/// <summary>
	/// Expressions of C# 1.x, by precedence climbing over the token list. Every node gets the
	/// location of its first token; each expression sets the Parent of its own children, and a
	/// collection it holds is the Parent of the collection's items.
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// Binary operators from the lowest to the highest precedence; all are left-associative.
		/// </summary>
		private static readonly string[][] binaryOperatorLevels = new string[][] {
			new string[] { "||" },
			new string[] { "&&" },
			new string[] { "|" },
			new string[] { "^" },
			new string[] { "&" },
			new string[] { "==", "!=" },
			new string[] { "<", ">", "<=", ">=", "is", "as" },
			new string[] { "<<", ">>" },
			new string[] { "+", "-" },
			new string[] { "*", "/", "%" }
		};

		/// <summary>
		/// Binary operator text to its node kind (the shifts are CodeShiftExpressions).
		/// </summary>
		private static readonly Hashtable binaryOperatorKinds = BinaryOperatorTable();

		/// <summary>
		/// Assignment operator text to its node kind; "*=" is AddAssignment, as the join points
		/// build it.
		/// </summary>
		private static readonly Hashtable assignmentOperatorKinds = AssignmentOperatorTable();

		/// <summary>
		/// Prefix operator text to its unary kind; "!" is Negative and "-" Substract.
		/// </summary>
		private static readonly Hashtable prefixOperatorKinds = PrefixOperatorTable();

		private static Hashtable BinaryOperatorTable()
		{
			Hashtable t = new Hashtable();
			t["+"] = CodeBinaryOperatorType.Add;
			t["-"] = CodeBinaryOperatorType.Subtract;
			t["*"] = CodeBinaryOperatorType.Multiply;
			t["/"] = CodeBinaryOperatorType.Divide;
			t["%"] = CodeBinaryOperatorType.Modulus;
			t["&"] = CodeBinaryOperatorType.BitwiseAnd;
			t["|"] = CodeBinaryOperatorType.BitwiseOr;
			t["^"] = CodeBinaryOperatorType.ExclusiveOr;
			t["&&"] = CodeBinaryOperatorType.BooleanAnd;
			t["||"] = CodeBinaryOperatorType.BooleanOr;
			t["=="] = CodeBinaryOperatorType.IdentityEquality;
			t["!="] = CodeBinaryOperatorType.IdentityInequality;
			t["<"] = CodeBinaryOperatorType.LessThan;
			t["<="] = CodeBinaryOperatorType.LessThanOrEqualTo;
			t[">"] = CodeBinaryOperatorType.GreaterThan;
			t[">="] = CodeBinaryOperatorType.GreaterThanOrEqualTo;
			return t;
		}

		private static Hashtable AssignmentOperatorTable()
		{
			Hashtable t = new Hashtable();
			t["="] = CodeBinaryOperatorType.Assign;
			t["+="] = CodeBinaryOperatorType.PlusAssignment;
			t["-="] = CodeBinaryOperatorType.MinusAssignment;
			t["*="] = CodeBinaryOperatorType.AddAssignment;
			t["/="] = CodeBinaryOperatorType.DivideAssignment;
			t["%="] = CodeBinaryOperatorType.ModAssignment;
			t["<<="] = CodeBinaryOperatorType.LeftShiftAssignment;
			t[">>="] = CodeBinaryOperatorType.RightShiftAssignemnt;
			t["&="] = CodeBinaryOperatorType.BitAndAssignemnt;
			t["|="] = CodeBinaryOperatorType.BitOrAssignemnt;
			t["^="] = CodeBinaryOperatorType.BitXorAssignemnt;
			return t;
		}

		private static Hashtable PrefixOperatorTable()
		{
			Hashtable t = new Hashtable();
			t["+"] = CodeUnaryOperatorType.Add;
			t["-"] = CodeUnaryOperatorType.Substract;
			t["!"] = CodeUnaryOperatorType.Negative;
			t["~"] = CodeUnaryOperatorType.BitNegative;
			t["++"] = CodeUnaryOperatorType.PreIncrement;
			t["--"] = CodeUnaryOperatorType.PreDecrement;
			t["*"] = CodeUnaryOperatorType.Multiply;
			t["&"] = CodeUnaryOperatorType.Reference;
			return t;
		}

		/// <summary>
		/// Parses a full expression (assignment level); assignments are right-associative.
		/// </summary>
		internal CodeExpression ParseExpression()
		{
			Token first = Current;
			CodeExpression left = ParseConditionalExpression();
			if (Current.Kind == TokenKind.Operator && assignmentOperatorKinds.ContainsKey(Current.Text))
			{
				CodeBinaryOperatorType kind = (CodeBinaryOperatorType)assignmentOperatorKinds[Next().Text];
				CodeExpression right = ParseExpression();
				return Binary(first, left, kind, right);
			}
			return left;
		}

		/// <summary>
		/// Parses an expression or an array initializer "{ ... }" (field and local initializers,
		/// elements of array initializers).
		/// </summary>
		internal CodeExpression ParseVariableInitializer()
		{
			if (Is("{"))
				return ParseArrayInitializer();
			return ParseExpression();
		}

		/// <summary>
		/// At '(': parses "( args )" with ref/out arguments; each argument's Parent is the
		/// collection, the caller sets the collection's.
		/// </summary>
		internal CodeExpressionCollection ParseArgumentList()
		{
			CodeExpressionCollection args = new CodeExpressionCollection();
			Expect("(");
			if (!Is(")"))
			{
				do
				{
					Token first = Current;
					CodeExpression arg;
					if (Is("ref") || Is("out"))
					{
						FieldDirection direction = Next().Text == "ref" ? FieldDirection.Ref : FieldDirection.Out;
						CodeExpression e = ParseExpression();
						CodeDirectionExpression d = new CodeDirectionExpression(direction, e);
						e.Parent = d;
						arg = At(d, first);
					}
					else
						arg = ParseExpression();
					arg.Parent = args;
					args.Add(arg);
				}
				while (Accept(","));
			}
			Expect(")");
			return args;
		}

		/// <summary>
		/// At '{': parses an array initializer; nested initializers are its elements, a trailing
		/// comma is kept.
		/// </summary>
		internal CodeArrayInitializerExpression ParseArrayInitializer()
		{
			Token first = Current;
			CodeExpressionCollection items = new CodeExpressionCollection();
			bool comma = false;
			Expect("{");
			while (!Is("}") && Current.Kind != TokenKind.EOF)
			{
				CodeExpression item = ParseVariableInitializer();
				item.Parent = items;
				items.Add(item);
				if (!Accept(","))
					break;
				comma = Is("}");
			}
			Expect("}");
			CodeArrayInitializerExpression init = new CodeArrayInitializerExpression(items, comma);
			items.Parent = init;
			return At(init, first);
		}

		/// <summary>
		/// c ? a : b, right-associative.
		/// </summary>
		private CodeExpression ParseConditionalExpression()
		{
			Token first = Current;
			CodeExpression condition = ParseBinaryExpression(0);
			if (!Accept("?"))
				return condition;
			CodeExpression whenTrue = ParseExpression();
			Expect(":");
			CodeExpression whenFalse = ParseExpression();
			CodeInterrExpression e = new CodeInterrExpression(condition, whenTrue, whenFalse);
			condition.Parent = e;
			whenTrue.Parent = e;
			whenFalse.Parent = e;
			return At(e, first);
		}

		/// <summary>
		/// The binary operators of binaryOperatorLevels[level] and above.
		/// </summary>
		private CodeExpression ParseBinaryExpression(int level)
		{
			if (level == binaryOperatorLevels.Length)
				return ParseUnaryExpression();
			Token first = Current;
			CodeExpression left = ParseBinaryExpression(level + 1);
			while ((Current.Kind == TokenKind.Operator || Current.Kind == TokenKind.Keyword)
				&& Array.IndexOf(binaryOperatorLevels[level], Current.Text) >= 0)
			{
				string op = Next().Text;
				if (op == "is" || op == "as")
				{
					CodeRelationalExpression r = new CodeRelationalExpression(
						op == "is" ? CodeRelationalExpressionType.Is : CodeRelationalExpressionType.As, left, ParseType());
					left.Parent = r;
					left = At(r, first);
				}
				else if (op == "<<" || op == ">>")
				{
					CodeShiftExpression s = new CodeShiftExpression();
					s.Left = left;
					s.Operator = op == "<<" ? CodeShiftOperatorType.LeftShift : CodeShiftOperatorType.RightShift;
					s.Right = ParseBinaryExpression(level + 1);
					s.Left.Parent = s;
					s.Right.Parent = s;
					left = At(s, first);
				}
				else
					left = Binary(first, left, (CodeBinaryOperatorType)binaryOperatorKinds[op], ParseBinaryExpression(level + 1));
			}
			return left;
		}

		/// <summary>
		/// Prefix operators and casts (§6.7 rule), then a primary expression with its postfixes.
		/// </summary>
		private CodeExpression ParseUnaryExpression()
		{
			Token first = Current;
			if (first.Kind == TokenKind.Operator && prefixOperatorKinds.ContainsKey(first.Text))
			{
				Next();
				CodeExpression operand = ParseUnaryExpression();
				return Unary(first, operand, (CodeUnaryOperatorType)prefixOperatorKinds[first.Text]);
			}
			if (Is("(") && IsCastAhead())
			{
				Next();
				CodeTypeReference type = ParseType();
				Expect(")");
				CodeExpression operand = ParseUnaryExpression();
				CodeCastExpression cast = new CodeCastExpression(type, operand);
				operand.Parent = cast;
				return At(cast, first);
			}
			return ParsePostfixExpression(first, ParsePrimaryExpression());
		}

		/// <summary>
		/// At '(': a cast if a type follows up to ')' and it is a predefined, array or pointer
		/// type, or the token after ')' is '~', '!', '(', an identifier, a literal or a keyword
		/// other than as/is; else a parenthesized expression.
		/// </summary>
		private bool IsCastAhead()
		{
			bool certain;
			int end = ScanTypeAhead(1, out certain);
			if (end < 0 || Peek(end).Kind != TokenKind.Operator || Peek(end).Text != ")")
				return false;
			if (certain)
				return true;
			Token after = Peek(end + 1);
			switch (after.Kind)
			{
				case TokenKind.Identifier:
				case TokenKind.Literal:
					return true;
				case TokenKind.Keyword:
					return after.Text != "as" && after.Text != "is";
				case TokenKind.Operator:
					return after.Text == "~" || after.Text == "!" || after.Text == "(";
			}
			return false;
		}

		/// <summary>
		/// Looks n tokens ahead for a type (predefined keyword or dotted name, then '*' and rank
		/// specifiers) without consuming or reporting; returns the offset after it, or -1.
		/// certain is set when only a type can be meant (predefined, pointer or array).
		/// </summary>
		private int ScanTypeAhead(int n, out bool certain)
		{
			Token t = Peek(n);
			certain = false;
			if (IsPredefinedType(t))
			{
				certain = true;
				n++;
			}
			else if (t.Kind == TokenKind.Identifier)
			{
				n++;
				while (IsOperatorAt(n, ".") && Peek(n + 1).Kind == TokenKind.Identifier)
					n += 2;
			}
			else
				return -1;
			while (true)
			{
				if (IsOperatorAt(n, "*"))
				{
					certain = true;
					n++;
					continue;
				}
				if (!IsOperatorAt(n, "["))
					break;
				int k = n + 1;
				while (IsOperatorAt(k, ","))
					k++;
				if (!IsOperatorAt(k, "]"))
					break;
				certain = true;
				n = k + 1;
			}
			return n;
		}

		/// <summary>
		/// Whether the token n ahead is the operator text.
		/// </summary>
		private bool IsOperatorAt(int n, string text)
		{
			Token t = Peek(n);
			return t.Kind == TokenKind.Operator && t.Text == text;
		}

		/// <summary>
		/// Literals, names, this/base, new, typeof, sizeof, checked/unchecked, predefined types
		/// (int.Parse, a type reference) and parenthesized expressions, kept as nodes.
		/// </summary>
		private CodeExpression ParsePrimaryExpression()
		{
			Token first = Current;
			switch (first.Kind)
			{
				case TokenKind.Literal:
					Next();
					CodePrimitiveExpression literal = new CodePrimitiveExpression(first.Value);
					if (first.IsVerbatim)
						literal.IsVerbatimString = true;
					return At(literal, first);
				case TokenKind.Identifier:
					// A pure dotted name stays one identifier: namespace, type and field are not told apart.
					return At(new CodeIdentifierExpression(ParseQualifiedName()), first);
				case TokenKind.Operator:
					if (Accept("("))
					{
						CodeExpression inner = ParseExpression();
						Expect(")");
						CodeParenthesizedExpression paren = new CodeParenthesizedExpression(inner);
						inner.Parent = paren;
						return At(paren, first);
					}
					break;
				case TokenKind.Keyword:
					return ParseKeywordExpression(first);
			}
			return InvalidTerm(first);
		}

		/// <summary>
		/// The primary expressions that start with a keyword.
		/// </summary>
		private CodeExpression ParseKeywordExpression(Token first)
		{
			if (IsPredefinedType(first) && IsOperatorAt(1, "."))
				return At(new CodeTypeReferenceExpression(ParseNonArrayType()), first);
			switch (first.Text)
			{
				case "true":
				case "false":
					Next();
					return At(new CodePrimitiveExpression(first.Text == "true"), first);
				case "null":
					Next();
					return At(new CodePrimitiveExpression(null), first);
				case "this":
					Next();
					return At(new CodeThisReferenceExpression(), first);
				case "base":
					Next();
					return At(new CodeBaseReferenceExpression(), first);
				case "new":
					return ParseNewExpression();
				case "typeof":
				case "sizeof":
				{
					Next();
					Expect("(");
					CodeTypeReference type = ParseType();
					Expect(")");
					if (first.Text == "typeof")
						return At(new CodeTypeOfExpression(type), first);
					return At(new CodeSizeOfExpression(type), first);
				}
				case "checked":
				case "unchecked":
				{
					Next();
					Expect("(");
					CodeExpression inner = ParseExpression();
					Expect(")");
					CodeExpression e;
					if (first.Text == "checked")
						e = new CodeCheckedExpression(inner);
					else
						e = new CodeUnCheckedExpression(inner);
					inner.Parent = e;
					return At(e, first);
				}
			}
			return InvalidTerm(first);
		}

		/// <summary>
		/// At 'new': object (and delegate) creation, sized array creation "new T[n, m][] {…}?",
		/// or rank array creation "new T[,] {…}".
		/// </summary>
		private CodeExpression ParseNewExpression()
		{
			Token first = Next();
			CodeTypeReference type = ParseNonArrayType();
			if (!Is("["))
			{
				CodeObjectCreateExpression create = new CodeObjectCreateExpression(type);
				if (Is("("))
				{
					foreach (CodeExpression arg in ParseArgumentList())
					{
						arg.Parent = create.Parameters;
						create.Parameters.Add(arg);
					}
				}
				else
					Error(1526, Current, "A new expression requires () or [] after type");
				create.Parameters.Parent = create;
				return At(create, first);
			}
			CodeArrayCreationExpression array;
			if (IsOperatorAt(1, ",") || IsOperatorAt(1, "]"))
			{
				string rank = ParseRankSpecifierText();
				array = new CodeArrayCreationExpression(type, rank, ParseArrayInitializer());
			}
			else
			{
				Next();
				array = new CodeArrayCreationExpression();
				array.Type = type;
				array.ArrayType = CodeArrayCreationExpressionType.Expressions;
				ParseExpressionList(array.ExpressionList);
				array.ExpressionList.Parent = array;
				Expect("]");
				array.RankSpecifier = ParseRankSpecifierText();
				if (Is("{"))
					array.Initializer = ParseArrayInitializer();
			}
			if (array.Initializer != null)
				array.Initializer.Parent = array;
			return At(array, first);
		}

		/// <summary>
		/// Consumes rank specifiers "[]", "[,]"… and returns their text ("" when none).
		/// </summary>
		private string ParseRankSpecifierText()
		{
			string rank = "";
			while (Is("[") && (IsOperatorAt(1, ",") || IsOperatorAt(1, "]")))
				rank += "[" + new string(',', ParseRankSpecifier() - 1) + "]";
			return rank;
		}

		/// <summary>
		/// Member access (a pure dotted name stays one identifier), pointer member access,
		/// invocation, indexing and postfix increment and decrement.
		/// </summary>
		private CodeExpression ParsePostfixExpression(Token first, CodeExpression e)
		{
			while (true)
			{
				if (Accept("."))
				{
					CodeFieldReferenceExpression field = new CodeFieldReferenceExpression(e, ExpectIdentifier());
					e.Parent = field;
					e = At(field, first);
				}
				else if (Accept("->"))
				{
					CodePointerMemberAccessExpression member = new CodePointerMemberAccessExpression(e, ExpectIdentifier());
					e.Parent = member;
					e = At(member, first);
				}
				else if (Is("("))
				{
					CodeExpressionCollection args = ParseArgumentList();
					CodeInvocationExpression call = new CodeInvocationExpression(e, args);
					e.Parent = call;
					args.Parent = call;
					e = At(call, first);
				}
				else if (Accept("["))
				{
					ArrayList indices = new ArrayList();
					do
						indices.Add(ParseExpression());
					while (Accept(","));
					Expect("]");
					CodeIndexerExpression indexer = new CodeIndexerExpression(e, (CodeExpression[])indices.ToArray(typeof(CodeExpression)));
					e.Parent = indexer;
					indexer.Indices.Parent = indexer;
					foreach (CodeExpression index in indexer.Indices)
						index.Parent = indexer.Indices;
					e = At(indexer, first);
				}
				else if (Is("++") || Is("--"))
					e = Unary(first, e, Next().Text == "++" ? CodeUnaryOperatorType.PostIncrement : CodeUnaryOperatorType.PostDecrement);
				else
					return e;
			}
		}

		/// <summary>
		/// Reports 1525 at a token that cannot start an expression (not consumed) and returns a
		/// placeholder, so that no field of the tree is null.
		/// </summary>
		private CodeExpression InvalidTerm(Token t)
		{
			Error(1525, t, "Invalid expression term '" + t.Text + "'");
			return At(new CodeIdentifierExpression(""), t);
		}

		private CodeExpression Binary(Token first, CodeExpression left, CodeBinaryOperatorType kind, CodeExpression right)
		{
			CodeBinaryOperatorExpression e = new CodeBinaryOperatorExpression(left, kind, right);
			left.Parent = e;
			right.Parent = e;
			return At(e, first);
		}

		private CodeExpression Unary(Token first, CodeExpression operand, CodeUnaryOperatorType kind)
		{
			CodeUnaryOperatorExpression e = new CodeUnaryOperatorExpression(operand, kind);
			operand.Parent = e;
			return At(e, first);
		}

		/// <summary>
		/// Sets the node's location to the token's and returns the node.
		/// </summary>
		private T At<T>(T node, Token t) where T : CodeObjectBase
		{
			node.SourceLocation = Location(t);
			return node;
		}
	}
}
