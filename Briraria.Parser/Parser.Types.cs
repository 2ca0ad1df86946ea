using System;
using System.Collections;
using Briraria.AST;
using AttributeTargets = Briraria.AST.AttributeTargets;

namespace Briraria.Parser
{
	/// <summary>
	/// Types and attribute sections.
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// The predefined type keywords and the System types they stand for.
		/// </summary>
		private static readonly Hashtable predefinedTypes = MakePredefinedTypes();

		private static Hashtable MakePredefinedTypes()
		{
			Hashtable h = new Hashtable();
			h["bool"] = "System.Boolean";
			h["byte"] = "System.Byte";
			h["sbyte"] = "System.SByte";
			h["char"] = "System.Char";
			h["decimal"] = "System.Decimal";
			h["double"] = "System.Double";
			h["float"] = "System.Single";
			h["int"] = "System.Int32";
			h["uint"] = "System.UInt32";
			h["long"] = "System.Int64";
			h["ulong"] = "System.UInt64";
			h["short"] = "System.Int16";
			h["ushort"] = "System.UInt16";
			h["object"] = "System.Object";
			h["string"] = "System.String";
			h["void"] = "System.Void";
			return h;
		}

		/// <summary>
		/// True when the token is a predefined type keyword (int, string, void, ...).
		/// </summary>
		internal static bool IsPredefinedType(Token t)
		{
			return t.Kind == TokenKind.Keyword && predefinedTypes.ContainsKey(t.Text);
		}

		/// <summary>
		/// Parses a type with its rank specifiers: T[a][b] is rank b over the element T[a].
		/// </summary>
		internal CodeTypeReference ParseType()
		{
			Token first = Current;
			CodeTypeReference type = ParseNonArrayType();
			while (Is("[") && (IsOperatorAt(1, "]") || IsOperatorAt(1, ",")))
			{
				type = new CodeTypeReference(type, ParseRankSpecifier());
				type.SourceLocation = Location(first);
			}
			return type;
		}

		/// <summary>
		/// Parses "[ , , ]" and returns its rank.
		/// </summary>
		internal int ParseRankSpecifier()
		{
			int rank = 1;
			Expect("[");
			while (Accept(","))
				rank++;
			Expect("]");
			return rank;
		}

		/// <summary>
		/// Parses a predefined type or a dotted name, with trailing '*' for pointers.
		/// </summary>
		internal CodeTypeReference ParseNonArrayType()
		{
			Token first = Current;
			string name;
			if (IsPredefinedType(first))
				name = (string)predefinedTypes[Next().Text];
			else
				name = ParseQualifiedName();
			while (Is("*"))
			{
				Next();
				name += "*";
			}
			CodeTypeReference type = new CodeTypeReference(name);
			type.SourceLocation = Location(first);
			return type;
		}

		/// <summary>
		/// Parses identifier ( '.' identifier )* and returns the dotted name.
		/// </summary>
		internal string ParseQualifiedName()
		{
			string name = ExpectIdentifier();
			while (Is(".") && Peek(1).Kind == TokenKind.Identifier)
			{
				Next();
				name += "." + Next().Text;
			}
			return name;
		}

		/// <summary>
		/// Parses zero or more attribute sections "[target: A, B(x, Name = y)]".
		/// </summary>
		internal CodeAttributeDeclarationCollection ParseAttributes()
		{
			CodeAttributeDeclarationCollection attributes = new CodeAttributeDeclarationCollection();
			while (Is("["))
				ParseAttributeSection(attributes);
			return attributes;
		}

		/// <summary>
		/// Parses one attribute section into the collection; the target, when written, is set on
		/// each of its attributes (None when not written).
		/// </summary>
		private void ParseAttributeSection(CodeAttributeDeclarationCollection attributes)
		{
			Expect("[");
			AttributeTargets target = AttributeTargets.None;
			if ((IsIdentifier() || Is("event") || Is("return")) && Peek(1).Kind == TokenKind.Operator && Peek(1).Text == ":")
			{
				Token t = Next();
				Next();
				target = AttributeTarget(t);
			}
			do
			{
				if (Is("]"))
					break;
				Token first = Current;
				CodeAttributeDeclaration attribute = new CodeAttributeDeclaration();
				attribute.SourceLocation = Location(first);
				attribute.Name = ParseQualifiedName();
				attribute.Target = target;
				if (Is("("))
					ParseAttributeArguments(attribute);
				attributes.Add(attribute);
			}
			while (Accept(","));
			Expect("]");
		}

		/// <summary>
		/// Maps an attribute target word to its AttributeTargets value.
		/// </summary>
		private AttributeTargets AttributeTarget(Token t)
		{
			switch (t.Text)
			{
				case "assembly": return AttributeTargets.Assembly;
				case "module": return AttributeTargets.Module;
				case "field": return AttributeTargets.Field;
				case "event": return AttributeTargets.Event;
				case "method": return AttributeTargets.Method;
				case "param": return AttributeTargets.Parameter;
				case "property": return AttributeTargets.Property;
				case "return": return AttributeTargets.ReturnValue;
				case "type": return AttributeTargets.Type;
			}
			Error(1003, t, "Syntax error, attribute target expected");
			return AttributeTargets.None;
		}

		/// <summary>
		/// Parses "( positional, ..., Name = value, ... )" into the attribute's arguments.
		/// </summary>
		private void ParseAttributeArguments(CodeAttributeDeclaration attribute)
		{
			Expect("(");
			if (!Is(")"))
			{
				do
				{
					Token first = Current;
					CodeAttributeArgument argument;
					if (IsIdentifier() && Peek(1).Kind == TokenKind.Operator && Peek(1).Text == "=")
					{
						string name = Next().Text;
						Next();
						argument = new CodeAttributeNamedArgument(name, ParseExpression());
					}
					else
						argument = new CodeAttributeArgument(ParseExpression());
					argument.SourceLocation = Location(first);
					attribute.Arguments.Add(argument);
				}
				while (Accept(","));
			}
			Expect(")");
		}
	}
}
