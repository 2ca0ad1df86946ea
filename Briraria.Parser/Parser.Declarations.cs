using System;
using System.Collections;
using System.Reflection;
using Briraria.AST;
using AttributeTargets = Briraria.AST.AttributeTargets;

namespace Briraria.Parser
{
	/// <summary>
	/// Compilation units, namespaces, using directives, type declarations and their members.
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// The modifier keywords and the member attributes they set.
		/// </summary>
		private static readonly Hashtable modifierKeywords = MakeModifierKeywords();

		/// <summary>
		/// The namespace whose declarations are being parsed (Root outside any namespace).
		/// </summary>
		private CodeNamespace currentNamespace;

		/// <summary>
		/// The modifier tokens of the last ParseModifiers, for the check of each against its member.
		/// </summary>
		private ArrayList modifierTokens = new ArrayList();

		private const MemberAttributes AccessModifiers = MemberAttributes.Public | MemberAttributes.Private
			| MemberAttributes.Family | MemberAttributes.Assembly;
		private const MemberAttributes TypeModifiers = AccessModifiers | MemberAttributes.New | MemberAttributes.Unsafe;
		private const MemberAttributes MethodModifiers = TypeModifiers | MemberAttributes.Static | MemberAttributes.Virtual
			| MemberAttributes.Sealed | MemberAttributes.Override | MemberAttributes.Abstract | MemberAttributes.External;

		private static Hashtable MakeModifierKeywords()
		{
			Hashtable h = new Hashtable();
			h["public"] = MemberAttributes.Public;
			h["private"] = MemberAttributes.Private;
			h["protected"] = MemberAttributes.Family;
			h["internal"] = MemberAttributes.Assembly;
			h["static"] = MemberAttributes.Static;
			h["abstract"] = MemberAttributes.Abstract;
			h["virtual"] = MemberAttributes.Virtual;
			h["override"] = MemberAttributes.Override;
			h["sealed"] = MemberAttributes.Sealed;
			h["readonly"] = MemberAttributes.ReadOnly;
			h["new"] = MemberAttributes.New;
			h["extern"] = MemberAttributes.External;
			h["volatile"] = MemberAttributes.Volatile;
			h["unsafe"] = MemberAttributes.Unsafe;
			return h;
		}

		/// <summary>
		/// True when the current token is a modifier keyword.
		/// </summary>
		private bool IsModifier()
		{
			return Current.Kind == TokenKind.Keyword && modifierKeywords.ContainsKey(Current.Text);
		}

		/// <summary>
		/// Parses a file: using directives, global attributes, namespaces and types.
		/// </summary>
		private void ParseCompilationUnit(CodeCompileUnit ccu)
		{
			currentNamespace = CodeNamespace.Root;
			ParseNamespaceBody(ccu, CodeNamespace.Root, true);
		}

		/// <summary>
		/// Parses using directives then namespace members up to a '}' or the end of the file; a
		/// stray '}' at file level is reported and passed over.
		/// </summary>
		/// <param name="ccu">the unit of the file</param>
		/// <param name="ns">the namespace declared (Root at file level)</param>
		/// <param name="fileLevel">true at file level, where global attributes may stand</param>
		private void ParseNamespaceBody(CodeCompileUnit ccu, CodeNamespace ns, bool fileLevel)
		{
			bool seenMember = false;
			while (Current.Kind != TokenKind.EOF && !(Is("}") && !fileLevel))
			{
				int start = position;
				if (Is("}"))
				{
					Error(1022, Current, "Type or namespace definition, or end-of-file expected");
					Next();
					continue;
				}
				if (Is("using"))
				{
					if (seenMember)
						Error(1529, Current, "A using clause must precede all other namespace elements");
					ParseUsingDirective(fileLevel ? ccu.Imports : ns.Imports, ns);
					continue;
				}
				seenMember = true;
				if (fileLevel && IsGlobalAttributeSection())
				{
					ccu.AssemblyCustomAttributes.AddRange(ParseAttributes());
					continue;
				}
				if (Is("namespace"))
					ParseNamespaceDeclaration(ccu, ns, fileLevel);
				else
					ParseNamespaceMember(ccu, ns);
				if (position == start)
					Next();
			}
		}

		/// <summary>
		/// True at "[assembly:" or "[module:".
		/// </summary>
		private bool IsGlobalAttributeSection()
		{
			return Is("[") && Peek(1).Kind == TokenKind.Identifier && (Peek(1).Text == "assembly" || Peek(1).Text == "module")
				&& Peek(2).Kind == TokenKind.Operator && Peek(2).Text == ":";
		}

		/// <summary>
		/// Parses "using N.M;" or "using A = N.M;" into the imports of the namespace ns.
		/// </summary>
		private void ParseUsingDirective(CodeNamespaceImportCollection imports, CodeNamespace ns)
		{
			Token first = Next();
			if (IsIdentifier() && Peek(1).Kind == TokenKind.Operator && Peek(1).Text == "=")
			{
				string alias = Next().Text;
				Next();
				string target = ParseQualifiedName();
				imports.Add(new CodeNamespaceImportAlias(ns, target, alias, Location(first)));
			}
			else
				imports.Add(new CodeNamespaceImport(ns, ParseQualifiedName(), Location(first)));
			ExpectEndOfMember(";");
		}

		/// <summary>
		/// Parses "namespace A.B { ... }" inside the namespace outer.
		/// </summary>
		private void ParseNamespaceDeclaration(CodeCompileUnit ccu, CodeNamespace outer, bool topLevel)
		{
			Token keyword = Next();
			string name = ParseQualifiedName();
			if (name == "")
			{
				SkipMember();
				return;
			}
			CodeNamespace ns = outer.GetNamespace(name, true);
			// Every segment named here is located in this file, so the generator finds its types.
			for (CodeNamespace n = ns; n != null && n != outer; n = (CodeNamespace)n.Parent)
				n.SourceLocation = Location(keyword);
			if (topLevel)
				AddUnitNamespace(ccu, ns);
			CodeNamespace saved = currentNamespace;
			currentNamespace = ns;
			if (Accept("{"))
			{
				ParseNamespaceBody(ccu, ns, false);
				Expect("}");
				Accept(";");
			}
			else
				Expect("{");
			currentNamespace = saved;
		}

		/// <summary>
		/// Lists a top-level namespace in the unit, unless it or an ancestor is listed already;
		/// listed descendants are dropped, else they would be printed twice.
		/// </summary>
		private static void AddUnitNamespace(CodeCompileUnit ccu, CodeNamespace ns)
		{
			for (CodeNamespace n = ns; n != null; n = (CodeNamespace)n.Parent)
				if (ccu.Namespaces.Contains(n))
					return;
			for (int i = ccu.Namespaces.Count - 1; i >= 0; i--)
				for (CodeNamespace n = (CodeNamespace)ccu.Namespaces[i].Parent; n != null; n = (CodeNamespace)n.Parent)
					if (n == ns)
					{
						ccu.Namespaces.Remove(ccu.Namespaces[i]);
						break;
					}
			ccu.Namespaces.Add(ns);
		}

		/// <summary>
		/// Parses a type declaration in a namespace and registers it there (and in the unit when
		/// global); a name already defined in the namespace is reported (101), not added.
		/// </summary>
		private void ParseNamespaceMember(CodeCompileUnit ccu, CodeNamespace ns)
		{
			CodeAttributeDeclarationCollection attributes = ParseAttributes();
			Token start = Current;
			MemberAttributes modifiers = ParseModifiers();
			CodeTypeDeclaration type = ParseTypeDeclaration(attributes, modifiers, start, false);
			if (type == null)
			{
				Error(1518, Current, "Expected class, delegate, enum, interface, or struct");
				SkipToTypeStart();
				return;
			}
			if (type.Name == "")
				return;
			if (ns.LookupCodeTypeDeclaration(type.Name) != null)
			{
				Error(101, start, "The namespace '" + (ns.FullName == "" ? "<global namespace>" : ns.FullName)
					+ "' already contains a definition for '" + type.Name + "'");
				return;
			}
			ns.AddType(type);
			type.Parent = ns;
			if (ns == CodeNamespace.Root)
				ccu.Types.Add(type);
		}

		/// <summary>
		/// Skips tokens up to the next type, namespace or '}' after an error at namespace level.
		/// </summary>
		private void SkipToTypeStart()
		{
			int start = position;
			while (Current.Kind != TokenKind.EOF && !Is("}"))
			{
				if (position > start && (IsModifier() || IsTypeKeyword() || Is("namespace") || Is("[")))
					return;
				if (Is("{"))
				{
					SkipBraces();
					continue;
				}
				Next();
			}
		}

		/// <summary>
		/// True at class, struct, interface, enum, delegate or "aspect Name".
		/// </summary>
		private bool IsTypeKeyword()
		{
			return Is("class") || Is("struct") || Is("interface") || Is("enum") || Is("delegate")
				|| (IsWord("aspect") && Peek(1).Kind == TokenKind.Identifier);
		}

		/// <summary>
		/// Skips a balanced "{ ... }" at '{'.
		/// </summary>
		private void SkipBraces()
		{
			int depth = 0;
			do
			{
				if (Is("{"))
					depth++;
				else if (Is("}"))
					depth--;
				Next();
			}
			while (depth > 0 && Current.Kind != TokenKind.EOF);
		}

		/// <summary>
		/// Skips the rest of a faulty member: up to and past a ';' or a balanced '{...}', or up to
		/// the '}' closing the type or the start of the next member.
		/// </summary>
		private void SkipMember()
		{
			int start = position;
			while (Current.Kind != TokenKind.EOF && !Is("}"))
			{
				if (Is(";"))
				{
					Next();
					return;
				}
				if (Is("{"))
				{
					SkipBraces();
					return;
				}
				if (position > start && (IsModifier() || IsTypeKeyword() || Is("namespace") || Is("using") && Peek(1).Kind == TokenKind.Identifier))
					return;
				Next();
			}
		}

		/// <summary>
		/// Expects the ';' (or other token) ending a member; when missing, reports it and skips the
		/// rest of the member.
		/// </summary>
		private void ExpectEndOfMember(string text)
		{
			if (Accept(text))
				return;
			Expect(text);
			// A ';' missing at the end of a line: the next line starts the next member.
			if (position > 0 && tokens[position - 1].Line < Current.Line)
				return;
			SkipMember();
		}

		/// <summary>
		/// Parses the modifiers before a declaration, "instancelevel" included before an aspect or
		/// advice; a modifier given twice is reported (1004).
		/// </summary>
		private MemberAttributes ParseModifiers()
		{
			MemberAttributes modifiers = 0;
			modifierTokens.Clear();
			while (true)
			{
				MemberAttributes m;
				if (IsModifier())
					m = (MemberAttributes)modifierKeywords[Current.Text];
				else if (IsWord("instancelevel") && IsInstanceLevelModifier())
					m = MemberAttributes.InstanceLevel;
				else
					return modifiers;
				Token t = Next();
				if ((modifiers & m) != 0)
					Error(1004, t, "Duplicate '" + t.Text + "' modifier");
				modifiers |= m;
				modifierTokens.Add(t);
			}
		}

		/// <summary>
		/// Reports each modifier not in the allowed set (106).
		/// </summary>
		private void CheckModifiers(MemberAttributes allowed)
		{
			foreach (Token t in modifierTokens)
			{
				MemberAttributes m = t.Kind == TokenKind.Keyword ? (MemberAttributes)modifierKeywords[t.Text] : MemberAttributes.InstanceLevel;
				if ((m & allowed) == 0)
					Error(106, t, "The modifier '" + t.Text + "' is not valid for this item");
			}
		}

		/// <summary>
		/// Parses a class, struct, interface, enum, delegate or aspect at its keyword; null when
		/// none starts here.
		/// </summary>
		/// <param name="attributes">the attribute sections before it</param>
		/// <param name="modifiers">its modifiers</param>
		/// <param name="start">its first token after the attributes</param>
		/// <param name="nested">true inside another type</param>
		private CodeTypeDeclaration ParseTypeDeclaration(CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, bool nested)
		{
			CodeTypeDeclaration type;
			if (Is("class") || Is("struct") || Is("interface"))
			{
				string kind = Next().Text;
				type = new CodeTypeDeclaration();
				if (kind == "class")
				{
					CheckModifiers(TypeModifiers | MemberAttributes.Abstract | MemberAttributes.Sealed);
					type.IsClass = true;
				}
				else if (kind == "struct")
				{
					CheckModifiers(TypeModifiers);
					type.IsStruct = true;
				}
				else
				{
					CheckModifiers(TypeModifiers);
					type.IsInterface = true;
				}
			}
			else if (Is("enum"))
			{
				Next();
				CheckModifiers(AccessModifiers | MemberAttributes.New);
				type = new CodeTypeDeclaration();
				type.IsEnum = true;
			}
			else if (Is("delegate"))
			{
				Next();
				CheckModifiers(TypeModifiers);
				return ParseDelegate(attributes, modifiers, start, nested);
			}
			else if (IsWord("aspect") && Peek(1).Kind == TokenKind.Identifier)
			{
				Next();
				CheckModifiers(TypeModifiers | MemberAttributes.Abstract | MemberAttributes.Sealed | MemberAttributes.InstanceLevel);
				type = new CodeAspectDeclaration();
			}
			else
				return null;
			type.Name = ExpectIdentifier();
			SetTypeModifiers(type, attributes, modifiers, start, nested);
			if (Accept(":"))
			{
				do
					type.BaseTypes.Add(ParseType());
				while (Accept(","));
			}
			if (type.IsEnum)
				ParseEnumBody(type);
			else
				ParseTypeBody(type);
			return type;
		}

		/// <summary>
		/// Sets the name-independent parts of a type: TypeAttributes from the modifiers (nested or
		/// not), Attributes, the custom attributes and the location.
		/// </summary>
		private void SetTypeModifiers(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, bool nested)
		{
			TypeAttributes visibility;
			MemberAttributes access = modifiers & AccessModifiers;
			if (!nested)
				visibility = (access & MemberAttributes.Public) != 0 ? TypeAttributes.Public : TypeAttributes.NotPublic;
			else if ((access & MemberAttributes.Public) != 0)
				visibility = TypeAttributes.NestedPublic;
			else if (access == (MemberAttributes.Family | MemberAttributes.Assembly))
			{
				visibility = TypeAttributes.NestedFamORAssem;
				modifiers |= MemberAttributes.ProtectedOrInternal | MemberAttributes.ProtectedAndInternal;
			}
			else if ((access & MemberAttributes.Family) != 0)
				visibility = TypeAttributes.NestedFamily;
			else if ((access & MemberAttributes.Assembly) != 0)
				visibility = TypeAttributes.NestedFamANDAssem;
			else
				visibility = TypeAttributes.NestedPrivate;
			TypeAttributes kind = type.TypeAttributes & TypeAttributes.Interface;
			if ((modifiers & MemberAttributes.Abstract) != 0)
				kind |= TypeAttributes.Abstract;
			if ((modifiers & MemberAttributes.Sealed) != 0)
				kind |= TypeAttributes.Sealed;
			type.TypeAttributes = visibility | kind;
			type.Attributes = modifiers & ~AccessModifiers & ~MemberAttributes.Abstract & ~MemberAttributes.Sealed;
			type.CustomAttributes.AddRange(attributes);
			type.SourceLocation = Location(start);
		}

		/// <summary>
		/// Parses "delegate R D(params);" after the keyword.
		/// </summary>
		private CodeTypeDeclaration ParseDelegate(CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, bool nested)
		{
			CodeTypeReference returnType = ParseType();
			CodeTypeDelegate type = new CodeTypeDelegate(ExpectIdentifier());
			SetTypeModifiers(type, attributes, modifiers, start, nested);
			type.ReturnType = returnType;
			type.Parameters.AddRange(ParseFormalParameters());
			ExpectEndOfMember(";");
			return type;
		}

		/// <summary>
		/// Parses "{ [attrs] A [= e], ... }" of an enum: one field a constant.
		/// </summary>
		private void ParseEnumBody(CodeTypeDeclaration type)
		{
			if (!Accept("{"))
			{
				Expect("{");
				SkipMember();
				return;
			}
			while (!Is("}") && Current.Kind != TokenKind.EOF)
			{
				CodeAttributeDeclarationCollection attributes = ParseAttributes();
				Token start = Current;
				CodeMemberField field = new CodeMemberField();
				field.Name = ExpectIdentifier();
				if (field.Name == "")
				{
					SkipMember();
					break;
				}
				field.SourceLocation = Location(start);
				field.CustomAttributes.AddRange(attributes);
				if (Accept("="))
					field.InitExpression = ParseExpression();
				field.Parent = type;
				type.Members.Add(field);
				if (!Accept(","))
					break;
			}
			Expect("}");
			Accept(";");
		}

		/// <summary>
		/// Parses "{ member* }" of a class, struct, interface or aspect, then an optional ';'.
		/// </summary>
		private void ParseTypeBody(CodeTypeDeclaration type)
		{
			if (!Accept("{"))
			{
				Expect("{");
				SkipMember();
				return;
			}
			ParseMembers(type, type.Members, type);
			Expect("}");
			Accept(";");
		}

		/// <summary>
		/// Parses members up to '}' into the collection; each gets the given parent.
		/// </summary>
		/// <param name="type">the type declaring them</param>
		/// <param name="members">where they go (the type's or a role's members)</param>
		/// <param name="parent">their parent (the type or the role)</param>
		private void ParseMembers(CodeTypeDeclaration type, CodeTypeMemberCollection members, CodeObject parent)
		{
			while (!Is("}") && Current.Kind != TokenKind.EOF)
			{
				int start = position;
				CodeTypeMember member = ParseMember(type);
				if (member is CodeTypeDeclaration && member.Name == "")
					member = null;
				if (member != null)
				{
					member.Parent = parent;
					members.Add(member);
				}
				else if (lastMembers != null)
				{
					foreach (CodeTypeMember m in lastMembers)
					{
						m.Parent = parent;
						members.Add(m);
					}
				}
				lastMembers = null;
				if (position == start)
				{
					Error(1519, Current, "Invalid token '" + Current + "' in class, struct, or interface member declaration");
					Next();
				}
			}
		}

		/// <summary>
		/// Members of a declaration making several (fields, events); ParseMember then returns null.
		/// </summary>
		private ArrayList lastMembers;

		/// <summary>
		/// Parses one member of a type; returns it, or null when it made several (in lastMembers) or
		/// none (after an error).
		/// </summary>
		private CodeTypeMember ParseMember(CodeTypeDeclaration type)
		{
			CodeAttributeDeclarationCollection attributes = ParseAttributes();
			Token start = Current;
			MemberAttributes modifiers = ParseModifiers();
			CodeTypeMember member;

			if (IsTypeKeyword())
				return ParseTypeDeclaration(attributes, modifiers, start, true);
			if (ParseAspectMember(type, attributes, modifiers, start, out member))
				return member;
			if (Is("const"))
				return ParseConstants(type, attributes, modifiers, start);
			if (Is("event"))
				return ParseEvent(type, attributes, modifiers, start);
			if (Is("~"))
				return ParseDestructor(type, attributes, modifiers, start);
			if (Is("implicit") || Is("explicit"))
				return ParseOperator(type, attributes, modifiers, start, null);
			if (IsIdentifier() && Current.Text == type.Name && Peek(1).Kind == TokenKind.Operator && Peek(1).Text == "(")
				return ParseConstructor(type, attributes, modifiers, start);
			if (!IsIdentifier() && !IsPredefinedType(Current))
			{
				Error(1519, Current, "Invalid token '" + Current + "' in class, struct, or interface member declaration");
				Next();
				return null;
			}

			CodeTypeReference memberType = ParseType();
			if (Is("operator"))
				return ParseOperator(type, attributes, modifiers, start, memberType);
			if (Is("this"))
				return ParseIndexer(type, attributes, modifiers, start, memberType, null);
			if (!IsIdentifier())
			{
				Error(1001, Current, "Identifier expected");
				SkipMember();
				return null;
			}
			Token nameToken = Current;
			string name = ParseQualifiedName();
			CodeTypeReference implementation = null;
			if (Is(".") && Peek(1).Kind == TokenKind.Keyword && Peek(1).Text == "this")
			{
				Next();
				return ParseIndexer(type, attributes, modifiers, start, memberType, name);
			}
			int dot = name.LastIndexOf('.');
			if (dot >= 0)
			{
				implementation = new CodeTypeReference(name.Substring(0, dot));
				implementation.SourceLocation = Location(nameToken);
				name = name.Substring(dot + 1);
			}
			if (Is("("))
				return ParseMethod(type, attributes, modifiers, start, memberType, name, implementation);
			if (Is("{"))
				return ParseProperty(type, attributes, modifiers, start, memberType, name, implementation);
			if (implementation != null)
			{
				Error(1003, Current, "Syntax error, '(' expected");
				SkipMember();
				return null;
			}
			return ParseFieldDeclarators(type, attributes, modifiers, start, memberType, name, false);
		}

		/// <summary>
		/// Parses "const T a = e, b = f;" at const.
		/// </summary>
		private CodeTypeMember ParseConstants(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start)
		{
			Next();
			CodeTypeReference memberType = ParseType();
			string name = ExpectIdentifier();
			if (name == "")
			{
				SkipMember();
				return null;
			}
			return ParseFieldDeclarators(type, attributes, modifiers | MemberAttributes.Const, start, memberType, name, true);
		}

		/// <summary>
		/// Parses the declarators of a field declaration after its first name: one field each.
		/// </summary>
		private CodeTypeMember ParseFieldDeclarators(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference memberType, string name, bool constant)
		{
			if (type.IsInterface)
				Error(525, start, "Interfaces cannot contain fields");
			if (constant)
				CheckModifiers(AccessModifiers | MemberAttributes.New);
			else
				CheckModifiers(TypeModifiers | MemberAttributes.Static | MemberAttributes.ReadOnly | MemberAttributes.Volatile);
			ArrayList fields = new ArrayList();
			while (true)
			{
				CodeMemberField field = new CodeMemberField(memberType, name);
				field.Attributes = modifiers;
				field.CustomAttributes.AddRange(attributes);
				field.SourceLocation = Location(start);
				if (Accept("="))
				{
					field.InitExpression = ParseVariableInitializer();
					if (field.InitExpression != null)
						field.InitExpression.Parent = field;
				}
				else if (constant)
					Expect("=");
				fields.Add(field);
				if (!Accept(","))
					break;
				name = ExpectIdentifier();
				if (name == "")
					break;
			}
			ExpectEndOfMember(";");
			return Several(fields);
		}

		/// <summary>
		/// Returns the single member of a list, or null with the list in lastMembers.
		/// </summary>
		private CodeTypeMember Several(ArrayList members)
		{
			if (members.Count == 1)
				return (CodeTypeMember)members[0];
			lastMembers = members;
			return null;
		}

		/// <summary>
		/// Parses a formal parameter list at '(' : "( [attrs] [ref|out|params] T name, ... )".
		/// </summary>
		internal CodeParameterDeclarationExpressionCollection ParseFormalParameters()
		{
			return ParseParameters("(", ")", true);
		}

		/// <summary>
		/// Parses "open [attrs] [ref|out|params] T name, ... close"; only a formal list may be empty
		/// or hold ref and out parameters.
		/// </summary>
		private CodeParameterDeclarationExpressionCollection ParseParameters(string open, string close, bool formal)
		{
			CodeParameterDeclarationExpressionCollection parameters = new CodeParameterDeclarationExpressionCollection();
			if (Expect(open).Text != open)
				return parameters;
			if (formal && Accept(close))
				return parameters;
			do
			{
				CodeAttributeDeclarationCollection attributes = ParseAttributes();
				Token start = Current;
				FieldDirection direction = FieldDirection.In;
				bool isParams = false;
				if (formal && Accept("ref"))
					direction = FieldDirection.Ref;
				else if (formal && Accept("out"))
					direction = FieldDirection.Out;
				else if (Accept("params"))
					isParams = true;
				if (!IsIdentifier() && !IsPredefinedType(Current))
				{
					Error(1001, Current, "Identifier expected");
					break;
				}
				CodeTypeReference type = ParseType();
				CodeParameterDeclarationExpression parameter = new CodeParameterDeclarationExpression(type, ExpectIdentifier());
				parameter.Direction = direction;
				parameter.IsParam = isParams;
				parameter.CustomAttributes.AddRange(attributes);
				parameter.SourceLocation = Location(start);
				parameters.Add(parameter);
			}
			while (Accept(","));
			Expect(close);
			return parameters;
		}

		/// <summary>
		/// Parses a method body "{ ... }" into the statements, or the ';' of a method without one.
		/// </summary>
		private void ParseMethodBody(CodeStatementCollection statements, CodeObject owner)
		{
			statements.Parent = owner;
			if (Is("{"))
				ParseBody(statements);
			else
				ExpectEndOfMember(";");
		}

		/// <summary>
		/// Parses a method after its name: parameters and body. A static Main returning void or
		/// int with no parameters or a string[] is the entry point.
		/// </summary>
		private CodeTypeMember ParseMethod(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference returnType, string name, CodeTypeReference implementation)
		{
			CheckModifiers(type.IsInterface ? MemberAttributes.New : MethodModifiers);
			if (type.IsInterface)
				modifiers &= ~AccessModifiers;
			CodeParameterDeclarationExpressionCollection parameters = ParseFormalParameters();
			CodeMemberMethod method;
			if (IsEntryPoint(modifiers, returnType, name, parameters))
				method = new CodeEntryPointMethod();
			else
				method = new CodeMemberMethod();
			method.Name = name;
			method.ReturnType = returnType;
			method.Attributes = modifiers;
			method.PrivateImplementationType = implementation;
			SetMethodParts(method, attributes, start, parameters);
			ParseMethodBody(method.Statements, method);
			return method;
		}

		/// <summary>
		/// Sets the attributes ([return:] ones apart), location and parameters of a method.
		/// </summary>
		private void SetMethodParts(CodeMemberMethod method, CodeAttributeDeclarationCollection attributes, Token start, CodeParameterDeclarationExpressionCollection parameters)
		{
			foreach (CodeAttributeDeclaration attribute in attributes)
			{
				if (attribute.Target == AttributeTargets.ReturnValue)
					method.ReturnTypeCustomAttributes.Add(attribute);
				else
					method.CustomAttributes.Add(attribute);
			}
			method.SourceLocation = Location(start);
			method.Parameters.AddRange(parameters);
			foreach (CodeParameterDeclarationExpression parameter in parameters)
				parameter.Parent = method;
		}

		/// <summary>
		/// True for static Main returning void or int, with () or (string[]).
		/// </summary>
		private static bool IsEntryPoint(MemberAttributes modifiers, CodeTypeReference returnType, string name, CodeParameterDeclarationExpressionCollection parameters)
		{
			if (name != "Main" || (modifiers & MemberAttributes.Static) == 0 || returnType.ArrayRank != 0)
				return false;
			if (returnType.BaseType != "System.Void" && returnType.BaseType != "System.Int32")
				return false;
			if (parameters.Count == 0)
				return true;
			CodeTypeReference t = parameters[0].Type;
			return parameters.Count == 1 && t.ArrayRank == 1 && t.ArrayElementType.ArrayRank == 0 && t.BaseType == "System.String";
		}

		/// <summary>
		/// Parses a constructor at its name: "C(params) [: base(args) | : this(args)] body"; with
		/// static, a type constructor.
		/// </summary>
		private CodeTypeMember ParseConstructor(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start)
		{
			Next();
			CodeMemberMethod method;
			if ((modifiers & MemberAttributes.Static) != 0)
			{
				CheckModifiers(MemberAttributes.Static | MemberAttributes.External | MemberAttributes.Unsafe);
				method = new CodeTypeConstructor();
			}
			else
			{
				CheckModifiers(AccessModifiers | MemberAttributes.External | MemberAttributes.Unsafe);
				method = new CodeConstructor();
			}
			method.Name = type.Name;
			method.Attributes = modifiers;
			SetMethodParts(method, attributes, start, ParseFormalParameters());
			if (Accept(":"))
			{
				CodeConstructor constructor = method as CodeConstructor;
				if (Is("base") || Is("this"))
				{
					bool isBase = Next().Text == "base";
					CodeExpressionCollection arguments = Is("(") ? ParseArgumentList() : null;
					if (arguments == null)
						Expect("(");
					else if (constructor != null)
					{
						arguments.Parent = constructor;
						if (isBase)
							constructor.BaseConstructorArgs = arguments;
						else
							constructor.ChainedConstructorArgs = arguments;
					}
				}
				else
					Error(1018, Current, "Keyword this or base expected");
			}
			ParseMethodBody(method.Statements, method);
			return method;
		}

		/// <summary>
		/// Parses "~C() body" at '~'.
		/// </summary>
		private CodeTypeMember ParseDestructor(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start)
		{
			CheckModifiers(MemberAttributes.External | MemberAttributes.Unsafe);
			Next();
			Token name = Current;
			if (ExpectIdentifier() != type.Name && name.Kind == TokenKind.Identifier)
				Error(574, name, "Name of destructor must match name of class");
			CodeDestructor destructor = new CodeDestructor(type);
			SetMethodParts(destructor, attributes, start, ParseFormalParameters());
			ParseMethodBody(destructor.Statements, destructor);
			return destructor;
		}

		/// <summary>
		/// Parses a property after its name: "{ get ... set ... }".
		/// </summary>
		private CodeTypeMember ParseProperty(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference propertyType, string name, CodeTypeReference implementation)
		{
			CheckModifiers(type.IsInterface ? MemberAttributes.New : MethodModifiers);
			if (type.IsInterface)
				modifiers &= ~AccessModifiers;
			CodeMemberProperty property = new CodeMemberProperty();
			property.Name = name;
			property.Type = propertyType;
			property.Attributes = modifiers;
			property.PrivateImplementationType = implementation;
			property.CustomAttributes.AddRange(attributes);
			property.SourceLocation = Location(start);
			ParseAccessors(property, "get", "set");
			return property;
		}

		/// <summary>
		/// Parses an indexer at "this": "this[params] { get ... set ... }"; interfaceName is the
		/// I of "I.this", or null.
		/// </summary>
		private CodeTypeMember ParseIndexer(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference indexerType, string interfaceName)
		{
			CheckModifiers(type.IsInterface ? MemberAttributes.New : MethodModifiers & ~MemberAttributes.Static);
			if (type.IsInterface)
				modifiers &= ~AccessModifiers;
			Next();
			CodeParameterDeclarationExpressionCollection parameters = ParseParameters("[", "]", false);
			CodeMemberIndexer indexer = new CodeMemberIndexer();
			indexer.Name = "Item";
			indexer.Attributes = modifiers;
			indexer.CustomAttributes.AddRange(attributes);
			indexer.SourceLocation = Location(start);
			if (interfaceName == null)
				indexer.IndexerDeclarator = new CodeIndexerDeclarator(indexerType, parameters);
			else
				indexer.IndexerDeclarator = new CodeIndexerDeclarator(indexerType, interfaceName, parameters);
			indexer.IndexerDeclarator.SourceLocation = Location(start);
			indexer.IndexerDeclarator.Parent = indexer;
			ParseAccessors(indexer, "get", "set");
			return indexer;
		}


		/// <summary>
		/// Parses "{ [attrs] first body-or-; [attrs] second body-or-; }" of a property, indexer or
		/// event (get/set or add/remove), setting the Has flags and the accessors.
		/// </summary>
		private void ParseAccessors(CodeTypeMember member, string first, string second)
		{
			if (!Accept("{"))
			{
				Expect("{");
				SkipMember();
				return;
			}
			while (!Is("}") && Current.Kind != TokenKind.EOF)
			{
				CodeAttributeDeclarationCollection attributes = ParseAttributes();
				Token start = Current;
				CodeAccessorDeclaration accessor = null;
				if (IsWord(first) || IsWord(second))
					accessor = Accessor(member, Next().Text);
				if (accessor == null)
				{
					if (first == "get")
						Error(1014, Current, "A get or set accessor expected");
					else
						Error(1055, Current, "An add or remove accessor expected");
					SkipMember();
					continue;
				}
				accessor.CustomAttributes.AddRange(attributes);
				accessor.SourceLocation = Location(start);
				accessor.Parent = member;
				ParseMethodBody(accessor.Statements, accessor);
			}
			Expect("}");
		}

		/// <summary>
		/// Marks the accessor of the given word as present and returns it.
		/// </summary>
		private static CodeAccessorDeclaration Accessor(CodeTypeMember member, string word)
		{
			CodeMemberProperty property = member as CodeMemberProperty;
			CodeMemberIndexer indexer = member as CodeMemberIndexer;
			CodeMemberEvent e = member as CodeMemberEvent;
			switch (word)
			{
				case "get":
					if (property != null)
					{
						property.HasGet = true;
						return property.GetAccessor;
					}
					indexer.HasGet = true;
					return indexer.GetAccessor;
				case "set":
					if (property != null)
					{
						property.HasSet = true;
						return property.SetAccessor;
					}
					indexer.HasSet = true;
					return indexer.SetAccessor;
				case "add":
					e.HasAdd = true;
					return e.AddAccessor;
				default:
					e.HasRemove = true;
					return e.RemoveAccessor;
			}
		}

		/// <summary>
		/// Parses "event T a, b;" (one event each) or "event T [I.]E { add ... remove ... }".
		/// </summary>
		private CodeTypeMember ParseEvent(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start)
		{
			CheckModifiers(type.IsInterface ? MemberAttributes.New : MethodModifiers);
			if (type.IsInterface)
				modifiers &= ~AccessModifiers;
			Next();
			CodeTypeReference eventType = ParseType();
			ArrayList events = new ArrayList();
			while (true)
			{
				string name = ParseQualifiedName();
				CodeMemberEvent e = new CodeMemberEvent();
				int dot = name.LastIndexOf('.');
				if (dot >= 0)
				{
					e.PrivateImplementationType = new CodeTypeReference(name.Substring(0, dot));
					name = name.Substring(dot + 1);
				}
				e.Name = name;
				e.Type = eventType;
				e.Attributes = modifiers;
				e.CustomAttributes.AddRange(attributes);
				e.SourceLocation = Location(start);
				events.Add(e);
				if (Is("{") && events.Count == 1)
				{
					ParseAccessors(e, "add", "remove");
					return e;
				}
				if (Is("="))
				{
					Error(-304, Current, "An event initializer cannot be represented");
					Next();
					ParseVariableInitializer();
				}
				if (name == "" || !Accept(","))
					break;
			}
			ExpectEndOfMember(";");
			return Several(events);
		}

		/// <summary>
		/// Parses an operator at "operator" (returnType given) or at implicit/explicit (null).
		/// </summary>
		private CodeTypeMember ParseOperator(CodeTypeDeclaration type, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, Token start, CodeTypeReference returnType)
		{
			CheckModifiers(MemberAttributes.Public | MemberAttributes.Static | MemberAttributes.External | MemberAttributes.Unsafe);
			CodeMemberOperator member = new CodeMemberOperator();
			member.Text = "";
			member.Attributes = modifiers;
			member.CustomAttributes.AddRange(attributes);
			member.SourceLocation = Location(start);
			string op;
			CodeOperatorDeclaratorType kind;
			if (returnType == null)
			{
				op = Next().Text;
				kind = op == "implicit" ? CodeOperatorDeclaratorType.ImplicitOperator : CodeOperatorDeclaratorType.ExplicitOperatorArgChecked;
				Expect("operator");
				returnType = ParseType();
			}
			else
			{
				Next();
				op = Next().Text;
				kind = CodeOperatorDeclaratorType.BinaryOperator;
			}
			CodeParameterDeclarationExpressionCollection parameters = ParseFormalParameters();
			if (parameters.Count == 2 && kind == CodeOperatorDeclaratorType.BinaryOperator)
				kind = CodeOperatorDeclaratorType.ConditionalOperator;
			member.Name = OperatorName(op, kind);
			if (member.Name == null || parameters.Count == 0 || parameters.Count > 2)
			{
				Error(1019, start, "Overloadable operator expected");
				member.Name = "op_" + op;
			}
			CodeTypeReference argType = parameters.Count > 0 ? parameters[0].Type : null;
			string argName = parameters.Count > 0 ? parameters[0].Name : null;
			if (kind == CodeOperatorDeclaratorType.ConditionalOperator)
				member.OperatorDeclaration = new CodeOperatorDeclaratorExpression(kind, returnType, op, argType, argName, parameters[1].Type, parameters[1].Name);
			else
				member.OperatorDeclaration = new CodeOperatorDeclaratorExpression(kind, returnType, op, argType, argName);
			member.OperatorDeclaration.Parent = member;
			ParseMethodBody(member.Statements, member);
			return member;
		}

		/// <summary>
		/// The CLR name of an operator (op_Addition ...), or null for one that cannot be overloaded.
		/// </summary>
		private static string OperatorName(string op, CodeOperatorDeclaratorType kind)
		{
			if (kind == CodeOperatorDeclaratorType.ImplicitOperator)
				return "op_Implicit";
			if (kind == CodeOperatorDeclaratorType.ExplicitOperatorArgChecked)
				return "op_Explicit";
			if (kind == CodeOperatorDeclaratorType.BinaryOperator)
			{
				switch (op)
				{
					case "+": return "op_UnaryPlus";
					case "-": return "op_UnaryNegation";
					case "!": return "op_LogicalNot";
					case "~": return "op_OnesComplement";
					case "++": return "op_Increment";
					case "--": return "op_Decrement";
					case "true": return "op_True";
					case "false": return "op_False";
				}
				return null;
			}
			switch (op)
			{
				case "+": return "op_Addition";
				case "-": return "op_Subtraction";
				case "*": return "op_Multiply";
				case "/": return "op_Division";
				case "%": return "op_Modulus";
				case "&": return "op_BitwiseAnd";
				case "|": return "op_BitwiseOr";
				case "^": return "op_ExclusiveOr";
				case "<<": return "op_LeftShift";
				case ">>": return "op_RightShift";
				case "==": return "op_Equality";
				case "!=": return "op_Inequality";
				case ">": return "op_GreaterThan";
				case "<": return "op_LessThan";
				case ">=": return "op_GreaterThanOrEqual";
				case "<=": return "op_LessThanOrEqual";
			}
			return null;
		}
	}
}
