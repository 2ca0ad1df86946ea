using System;
using System.Collections.Specialized;
using Briraria.AST;

namespace Briraria.Parser
{
	/// <summary>
	/// The aspect syntax: advice, after-bindings, pointcuts, actions and roles, pointcut
	/// expressions, designators and patterns.
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// True when "instancelevel" at the current token is a modifier: it is followed by further
		/// modifiers and then an aspect or an advice.
		/// </summary>
		private bool IsInstanceLevelModifier()
		{
			int start = position;
			Next();
			while (IsModifier() || IsWord("instancelevel"))
				Next();
			bool result = (IsWord("aspect") && Peek(1).Kind == TokenKind.Identifier) || IsAdviceStart(null) || IsAroundStart();
			position = start;
			return result;
		}

		/// <summary>
		/// True at "before(" or "after(" that is not the constructor of a class so named (whose
		/// parameter list is followed by ": base" or ": this").
		/// </summary>
		private bool IsAdviceStart(CodeTypeDeclaration type)
		{
			if (!(IsWord("before") || IsWord("after")) || !IsOperatorAt(1, "("))
				return false;
			if (type == null || type.Name != Current.Text)
				return true;
			int close = ClosingParenthesis(1);
			return !(IsOperatorAt(close + 1, ":") && (Peek(close + 2).Text == "base" || Peek(close + 2).Text == "this"));
		}

		/// <summary>
		/// True at "Type around(formals) :".
		/// </summary>
		private bool IsAroundStart()
		{
			bool certain;
			int end = ScanTypeAhead(0, out certain);
			return end > 0 && Peek(end).Kind == TokenKind.Identifier && Peek(end).Text == "around" && IsOperatorAt(end + 1, "(")
				&& IsOperatorAt(ClosingParenthesis(end + 1) + 1, ":");
		}

		/// <summary>
		/// The offset of the ')' closing the '(' n places ahead (or of the end of file).
		/// </summary>
		private int ClosingParenthesis(int n)
		{
			int depth = 0;
			for (int i = n; ; i++)
			{
				Token t = Peek(i);
				if (t.Kind == TokenKind.EOF)
					return i;
				if (t.Kind != TokenKind.Operator)
					continue;
				if (t.Text == "(")
					depth++;
				else if (t.Text == ")" && --depth == 0)
					return i;
			}
		}

		/// <summary>
		/// Parses an aspect member at the current token (after attributes and modifiers): advice,
		/// after-binding, pointcut, abstract pointcut, action or role. Returns false, unmoved, when
		/// none starts here; the member is null after one not allowed in this type (-305).
		/// </summary>
		private bool ParseAspectMember(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, out CodeTypeMember member)
		{
			if (IsAdviceStart(type))
				member = ParseAdvice(attributes, modifiers, start, null);
			else if (IsAroundStart())
				member = ParseAdvice(attributes, modifiers, start, ParseType());
			else if ((IsWord("pointcut") || IsWord("action")) && Peek(1).Kind == TokenKind.Identifier && IsOperatorAt(2, "(")
				&& (IsOperatorAt(ClosingParenthesis(2) + 1, ":") || (IsWord("pointcut") && IsOperatorAt(ClosingParenthesis(2) + 1, ";"))))
				member = ParsePointcutMember(modifiers, start);
			else if (IsWord("role") && Peek(1).Kind == TokenKind.Identifier && IsOperatorAt(2, "{"))
				member = ParseRole(type, modifiers, start);
			else
			{
				member = null;
				return false;
			}
			if (type.IsInterface || type.IsStruct || type.IsEnum)
			{
				Error(-305, start, "Aspect members are allowed only in aspects and classes");
				member = null;
				return true;
			}
			if (!(member is CodeMemberBinding))
				member.CustomAttributes.AddRange(attributes);
			member.SourceLocation = Location(start);
			return true;
		}

		/// <summary>
		/// Parses "before(formals) : pc { body }", "after(formals) : pc { body }",
		/// "after(formals) : pc : Method(names);" or, with a return type, "around(formals) : pc { body }".
		/// </summary>
		private CodeTypeMember ParseAdvice(CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference aroundType)
		{
			CheckModifiers(MethodModifiers | MemberAttributes.InstanceLevel);
			string kind = Next().Text;
			CodeParameterDeclarationExpressionCollection formals = ParseFormalParameters();
			Expect(":");
			CodePointcutExpression pointcut = ParsePointcut();
			if (kind == "after" && Accept(":"))
			{
				string method = ExpectIdentifier();
				CodeParameterDeclarationExpressionCollection names = new CodeParameterDeclarationExpressionCollection();
				if (Expect("(").Text == "(")
				{
					if (!Is(")"))
					{
						do
							names.Add(ASTFactory.Param(ExpectIdentifier()));
						while (Accept(","));
					}
					Expect(")");
				}
				ExpectEndOfMember(";");
				CodeCrosscutDeclaration declaration = new CodeCrosscutDeclaration(attributes, modifiers, formals, pointcut);
				CodeMemberAfterBinding binding = new CodeMemberAfterBinding(declaration, method, names);
				pointcut.Parent = binding;
				return binding;
			}
			CodeMemberAdvice advice;
			if (aroundType != null)
				advice = new CodeMemberAroundAdvice(aroundType, formals, pointcut);
			else if (kind == "before")
				advice = new CodeMemberBeforeAdvice(formals, pointcut);
			else
				advice = new CodeMemberAfterAdvice(formals, pointcut);
			advice.Attributes |= modifiers;
			pointcut.Parent = advice;
			foreach (CodeParameterDeclarationExpression parameter in advice.Parameters)
				if (formals.Contains(parameter))
					parameter.Parent = advice;
			ParseMethodBody(advice.Statements, advice);
			return advice;
		}

		/// <summary>
		/// Parses "pointcut Name(formals) : pc;", "abstract pointcut Name(formals);" or
		/// "action Name(formals) : pc;". The formals of "()" are null for pointcuts, since named
		/// pointcut references match by reference.
		/// </summary>
		private CodeTypeMember ParsePointcutMember(MemberAttributes modifiers, Token start)
		{
			bool action = Next().Text == "action";
			CheckModifiers(AccessModifiers | MemberAttributes.Static | (action ? 0 : MemberAttributes.Abstract));
			string name = Next().Text;
			CodeParameterDeclarationExpressionCollection formals = ParseFormalParameters();
			CodeTypeMember member;
			if (!action && Is(";"))
			{
				if ((modifiers & MemberAttributes.Abstract) == 0)
					Error(1003, Current, "Syntax error, ':' expected");
				Next();
				member = new CodeMemberAbstractPointcut(name, formals.Count == 0 ? null : formals);
				member.Attributes = modifiers;
				return member;
			}
			Next();
			CodePointcutExpression pointcut = ParsePointcut();
			ExpectEndOfMember(";");
			if (action)
				member = new CodeMemberAction(name, formals, pointcut);
			else
				member = new CodeMemberPointcut(name, formals.Count == 0 ? null : formals, pointcut);
			member.Attributes = modifiers;
			pointcut.Parent = member;
			return member;
		}

		/// <summary>
		/// Parses "role Name { members }"; its members take the role as parent.
		/// </summary>
		private CodeTypeMember ParseRole(CodeTypeDeclaration type, MemberAttributes modifiers, Token start)
		{
			Next();
			CodeMemberRole role = new CodeMemberRole(Next().Text);
			role.Attributes = modifiers;
			role.SourceLocation = Location(start);
			Next();
			ParseMembers(type, role.Members, role);
			Expect("}");
			return role;
		}

		/// <summary>
		/// Parses a pointcut expression: operands joined by &amp;&amp; and || from left to right,
		/// built left-leaning (X &amp;&amp; !d is AndBang, X || !d is OrBang).
		/// </summary>
		internal CodePointcutExpression ParsePointcut()
		{
			CodePointcutExpression left = ParsePointcutUnary();
			while (Is("&&") || Is("||"))
			{
				Token op = Next();
				bool and = op.Text == "&&";
				bool bang = false;
				if (Is("!") && !IsOperatorAt(1, "(") && !IsOperatorAt(1, "!"))
				{
					Next();
					bang = true;
				}
				CodePointcutExpressionType type = and ? (bang ? CodePointcutExpressionType.AndBang : CodePointcutExpressionType.And)
					: (bang ? CodePointcutExpressionType.OrBang : CodePointcutExpressionType.Or);
				CodePointcutExpression expression;
				if (Is("(") || Is("!"))
				{
					CodePointcutExpression right = ParsePointcutUnary();
					expression = new CodePointcutExpression(left, type, right);
					right.Parent = expression;
				}
				else
				{
					CodePointcutDesignator designator = ParseDesignator();
					if (designator == null)
						return SkipFaultyPointcut();
					expression = new CodePointcutExpression(left, type, designator);
					designator.Parent = expression;
				}
				expression.SourceLocation = Location(op);
				left.Parent = expression;
				left = expression;
			}
			return left;
		}

		/// <summary>
		/// Parses "!e", "( e )" or a designator.
		/// </summary>
		private CodePointcutExpression ParsePointcutUnary()
		{
			Token first = Current;
			CodePointcutExpression expression;
			if (Accept("!"))
			{
				CodePointcutExpression operand = ParsePointcutUnary();
				expression = new CodePointcutExpression(operand);
				expression.Type = CodePointcutExpressionType.Not;
				operand.Parent = expression;
			}
			else if (Accept("("))
			{
				CodePointcutExpression inner = ParsePointcut();
				Expect(")");
				expression = new CodePointcutExpression(inner);
				inner.Parent = expression;
			}
			else
			{
				CodePointcutDesignator designator = ParseDesignator();
				if (designator == null)
					return SkipFaultyPointcut();
				expression = new CodePointcutExpression(designator);
				designator.Parent = expression;
			}
			expression.SourceLocation = Location(first);
			return expression;
		}

		/// <summary>
		/// After an error in a pointcut: an empty expression (matching nothing) in place of the
		/// expression being parsed, the rest of the pointcut skipped up to its ';', '{' or ':'.
		/// </summary>
		private CodePointcutExpression SkipFaultyPointcut()
		{
			int depth = 0;
			while (Current.Kind != TokenKind.EOF && !Is(";") && !Is("{") && !Is("}") && !(depth == 0 && (Is(":") || Is(")"))))
			{
				if (Is("("))
					depth++;
				else if (Is(")"))
					depth--;
				Next();
			}
			return new CodePointcutExpression();
		}

		/// <summary>
		/// Parses one designator with its argument; reports -301 (not a designator, or an argument
		/// outside its words), -303 (cflow of more than one designator) or -304 (a named pointcut
		/// with arguments) and returns null after such an error.
		/// </summary>
		private CodePointcutDesignator ParseDesignator()
		{
			Token first = Current;
			if (!(IsIdentifier() || Is("this")) || !IsOperatorAt(1, "("))
			{
				Error(-301, first, "Pointcut designator expected");
				return null;
			}
			string name = Next().Text;
			Next();
			CodePointcutDesignator designator = null;
			int errors = Briraria.Utils.Report.Errors.Count;
			switch (name)
			{
				case "call":
				case "execution":
				case "withincode":
				case "initialization":
				case "preinitialization":
				{
					CodeMethodPattern pattern = ParseMethodPattern();
					if (pattern == null)
						break;
					if (name == "call")
						designator = new CodeCallPointcutDesignator(pattern);
					else if (name == "execution")
						designator = new CodeExecutionPointcutDesignator(pattern);
					else if (name == "withincode")
						designator = new CodeWithinCodePointcutDesignator(pattern);
					else if (name == "initialization")
						designator = new CodeInitializationPointcutDesignator(pattern);
					else
						designator = new CodePreInitializationPointcutDesignator(pattern);
					pattern.Parent = designator;
					break;
				}
				case "staticinitialization":
				case "within":
				{
					CodeTypePattern pattern = ParseTypePattern();
					if (pattern == null)
						break;
					if (name == "within")
						designator = new CodeWithinPointcutDesignator(pattern);
					else
						designator = new CodeStaticInitializationPointcutDesignator(pattern);
					pattern.Parent = designator;
					break;
				}
				case "fget":
				case "fset":
				{
					CodeFieldPattern pattern = ParseFieldPattern();
					if (pattern == null)
						break;
					if (name == "fget")
						designator = new CodeFgetPointcutDesignator(pattern);
					else
						designator = new CodeFsetPointcutDesignator(pattern);
					pattern.Parent = designator;
					break;
				}
				case "cflow":
				case "cflowbelow":
				{
					CodePointcutDesignator inner = ParseDesignator();
					if (inner == null)
						break;
					if (!Is(")"))
					{
						Error(-303, first, "The argument of " + name + " must be one pointcut designator");
						break;
					}
					if (name == "cflow")
						designator = new CodeCflowPointcutDesignator(inner);
					else
						designator = new CodeCflowBelowPointcutDesignator(inner);
					inner.Parent = designator;
					break;
				}
				case "this":
				case "target":
				{
					string identifier = ExpectIdentifier();
					if (identifier == "")
						break;
					if (name == "this")
						designator = new CodeThisPointcutDesignator(identifier);
					else
						designator = new CodeTargetPointcutDesignator(identifier);
					break;
				}
				case "conditional":
				case "iteration":
				{
					string word = Current.Text;
					string allowed = name == "conditional" ? " if switch any " : " while for foreach dowhile any ";
					if (Current.Kind == TokenKind.Literal || Current.Kind == TokenKind.EOF || allowed.IndexOf(" " + word + " ") < 0)
					{
						Error(-301, Current, "'" + name + "' takes one of:" + allowed);
						break;
					}
					Next();
					if (name == "conditional")
						designator = new CodeConditionalPointcutDesignator(word);
					else
						designator = new CodeIterationPointcutDesignator(word);
					break;
				}
				default:
					if (!Is(")"))
					{
						Error(-304, first, "A reference to a named pointcut cannot have arguments");
						break;
					}
					designator = new CodeNamedPointcutDesignator(name, null);
					break;
			}
			if (designator != null && !Is(")") && Briraria.Utils.Report.Errors.Count == errors)
			{
				Error(1026, Current, ") expected");
				designator = null;
			}
			if (designator == null)
			{
				SkipToClosingParenthesis();
				return null;
			}
			Next();
			designator.SourceLocation = Location(first);
			return designator;
		}

		/// <summary>
		/// After an error in a designator: skips to and past the ')' closing its argument, not
		/// beyond the end of the member.
		/// </summary>
		private void SkipToClosingParenthesis()
		{
			int depth = 0;
			while (Current.Kind != TokenKind.EOF && !Is(";") && !Is("{") && !Is("}"))
			{
				if (Is("("))
					depth++;
				else if (Is(")"))
				{
					if (depth == 0)
					{
						Next();
						return;
					}
					depth--;
				}
				Next();
			}
		}

		/// <summary>
		/// Parses a method pattern "[modifiers] ReturnType Name(..)"; the return type may be left
		/// out ("any"). Returns null after an error.
		/// </summary>
		private CodeMethodPattern ParseMethodPattern()
		{
			Token first = Current;
			MemberAttributes modifiers = 0;
			while (IsModifier())
				modifiers |= (MemberAttributes)modifierKeywords[Next().Text];
			CodeTypeReference returnType;
			StringCollection names = null;
			if (IsPredefinedType(Current))
				returnType = ParseType();
			else
			{
				StringCollection firstNames = ParsePatternNames();
				if (firstNames == null)
					return null;
				if (Is("("))
				{
					returnType = new CodeTypeReference("any");
					names = firstNames;
				}
				else
					returnType = PatternType(firstNames);
			}
			if (names == null)
			{
				names = ParsePatternNames();
				if (names == null)
					return null;
			}
			if (!(IsOperatorAt(0, "(") && IsOperatorAt(1, ".") && IsOperatorAt(2, ".") && IsOperatorAt(3, ")")))
			{
				Error(-306, Current, "A method pattern takes only (..) as parameters");
				return null;
			}
			position += 4;
			return (CodeMethodPattern)SetPattern(new CodeMethodPattern(modifiers, returnType, names, null), first);
		}

		/// <summary>
		/// Parses a field pattern "Type Name"; null after an error.
		/// </summary>
		private CodeFieldPattern ParseFieldPattern()
		{
			Token first = Current;
			CodeTypeReference type;
			if (IsPredefinedType(Current))
				type = ParseType();
			else
			{
				StringCollection typeNames = ParsePatternNames();
				if (typeNames == null)
					return null;
				type = PatternType(typeNames);
			}
			StringCollection names = ParsePatternNames();
			if (names == null)
				return null;
			return (CodeFieldPattern)SetPattern(new CodeFieldPattern(names, type), first);
		}

		/// <summary>
		/// Parses a type pattern, a dotted name; null after an error.
		/// </summary>
		private CodeTypePattern ParseTypePattern()
		{
			Token first = Current;
			StringCollection names = ParsePatternNames();
			if (names == null)
				return null;
			return (CodeTypePattern)SetPattern(new CodeTypePattern(names), first);
		}

		/// <summary>
		/// Sets the location and enclosing namespace of a pattern.
		/// </summary>
		private CodePattern SetPattern(CodePattern pattern, Token first)
		{
			pattern.EnclosingNamespace = currentNamespace;
			pattern.SourceLocation = Location(first);
			return pattern;
		}

		/// <summary>
		/// The type a name pattern stands for in a return or field type: "any" for '*', else the
		/// dotted name, with rank specifiers when they follow.
		/// </summary>
		private CodeTypeReference PatternType(StringCollection names)
		{
			string[] segments = new string[names.Count];
			names.CopyTo(segments, 0);
			CodeTypeReference type = new CodeTypeReference(String.Join(".", segments));
			while (Is("[") && (IsOperatorAt(1, "]") || IsOperatorAt(1, ",")))
				type = new CodeTypeReference(type, ParseRankSpecifier());
			return type;
		}

		/// <summary>
		/// Parses a dotted name whose segments may be '*' (stored as "any"); a segment joined to
		/// another without a dot, such as get*, is a partial wildcard (-302). Null after an error.
		/// </summary>
		private StringCollection ParsePatternNames()
		{
			StringCollection names = new StringCollection();
			while (true)
			{
				Token t = Current;
				if (Is("*"))
					names.Add("any");
				else if (IsIdentifier())
					names.Add(t.Text);
				else
				{
					Error(1001, t, "Identifier expected");
					return null;
				}
				Next();
				Token u = Current;
				if ((u.Kind == TokenKind.Identifier || (u.Kind == TokenKind.Operator && u.Text == "*"))
					&& u.Line == t.Line && u.Column == t.Column + t.Text.Length)
				{
					Error(-302, t, "Partial wildcards such as '" + t.Text + u.Text + "' are not supported");
					return null;
				}
				if (!(Is(".") && (Peek(1).Kind == TokenKind.Identifier || IsOperatorAt(1, "*"))))
					return names;
				Next();
			}
		}
	}
}
