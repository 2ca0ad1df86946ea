using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Briraria.AST;
using Briraria.Utils;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// Lexer, preprocessor, compilation units and declarations of the parser, through Parse on
	/// temporary files. Names are made unique ({0}), since CodeNamespace.Root is process-wide.
	/// </summary>
	public class ParserDeclarationTests
	{
		/// <summary>
		/// Writes each source ({0} = one fresh name for all) to a temporary file, parses them with
		/// the defines and returns the parser; paths gives the files.
		/// </summary>
		internal static Parser.Parser Parse(string[] sources, string[] defines, out string name, out string[] paths)
		{
			name = "Pd" + Guid.NewGuid().ToString("N");
			paths = new string[sources.Length];
			for (int i = 0; i < sources.Length; i++)
			{
				paths[i] = Path.Combine(Path.GetTempPath(), name + "_" + i + ".cs");
				File.WriteAllText(paths[i], sources[i].Replace("{0}", name));
			}
			Report.Clear();
			Parser.Parser parser = new Parser.Parser(null);
			parser.Parse(paths, defines);
			foreach (string path in paths)
				File.Delete(path);
			return parser;
		}

		/// <summary>
		/// The (code, line) pairs of the errors reported, BR codes negative, as "code@line".
		/// </summary>
		internal static string Errors()
		{
			ArrayList pairs = new ArrayList();
			foreach (string error in Report.Errors)
			{
				Match m = Regex.Match(error, @"\((\d+),\d+\): error (CS|BR)(\d+)");
				pairs.Add((m.Groups[2].Value == "BR" ? "-" : "") + int.Parse(m.Groups[3].Value) + "@" + m.Groups[1].Value);
			}
			return String.Join(" ", (string[])pairs.ToArray(typeof(string)));
		}

		private static void AssertAt(CodeObject node, string file, int line)
		{
			Assert.Equal(file, node.SourceLocation.FileName);
			Assert.Equal(line, node.SourceLocation.LineNumber);
		}

		private const string Declarations = @"using System;
namespace {0}.B
{
	[Serializable]
	public class C : Base, I
	{
		private int x = 1, y;
		public C(int a) : base(a) {}
		public static void Main(string[] args) {}
	}
}
class G{0} {}
";

		[Fact]
		public void DeclarationsBuildUnitNamespacesTypesAndMembers()
		{
			string name;
			string[] paths;
			Parser.Parser parser = Parse(new string[] { Declarations }, null, out name, out paths);
			string file = paths[0];
			Assert.Equal("", Errors());
			Assert.Equal(1, parser.CCUC.Count);
			CodeCompileUnit ccu = parser.CCUC.Array[0];
			AssertAt(ccu, file, 1);
			CodeNamespaceImport import = (CodeNamespaceImport) new ArrayList(ccu.Imports)[0];
			Assert.Equal("System", import.Namespace);
			AssertAt(import, file, 1);

			CodeNamespace ns = CodeNamespace.LookupNamespace(name + ".B", false);
			Assert.Equal(1, ccu.Namespaces.Count);
			Assert.Same(ns, ccu.Namespaces[0]);
			AssertAt(ns, file, 2);
			AssertAt(CodeNamespace.LookupNamespace(name, false), file, 2);

			CodeTypeDeclaration g = CodeNamespace.Root.LookupCodeTypeDeclaration("G" + name);
			Assert.Equal(1, ccu.Types.Count);
			Assert.Same(g, ccu.Types[0]);
			Assert.Same(CodeNamespace.Root, g.Parent);
			Assert.Equal(TypeAttributes.NotPublic, g.TypeAttributes);
			AssertAt(g, file, 12);

			CodeTypeDeclaration c = ns.LookupCodeTypeDeclaration("C");
			Assert.True(c.IsClass);
			Assert.Equal(TypeAttributes.Public, c.TypeAttributes);
			Assert.Equal("Base", c.BaseTypes[0].BaseType);
			Assert.Equal("I", c.BaseTypes[1].BaseType);
			Assert.Equal("Serializable", c.CustomAttributes[0].Name);
			Assert.Same(ns, c.Parent);
			AssertAt(c, file, 5);

			Assert.Equal(4, c.Members.Count);
			CodeMemberField x = (CodeMemberField)c.Members[0];
			CodeMemberField y = (CodeMemberField)c.Members[1];
			Assert.Equal("x", x.Name);
			Assert.Equal(MemberAttributes.Private, x.Attributes);
			Assert.Equal("System.Int32", x.Type.BaseType);
			Assert.Equal(1, ((CodePrimitiveExpression)x.InitExpression).Value);
			Assert.Equal("y", y.Name);
			Assert.Equal("System.Int32", y.Type.BaseType);
			Assert.Null(y.InitExpression);

			CodeConstructor ctor = (CodeConstructor)c.Members[2];
			Assert.Equal("C", ctor.Name);
			Assert.Equal(MemberAttributes.Public, ctor.Attributes);
			Assert.Equal("a", ctor.Parameters[0].Name);
			Assert.Equal("a", ((CodeIdentifierExpression)ctor.BaseConstructorArgs[0]).Identifier);

			CodeEntryPointMethod main = (CodeEntryPointMethod)c.Members[3];
			Assert.Equal("Main", main.Name);
			Assert.Equal(MemberAttributes.Public | MemberAttributes.Static, main.Attributes);
			Assert.Equal("System.Void", main.ReturnType.BaseType);
			Assert.Equal(1, main.Parameters[0].Type.ArrayRank);
			Assert.Equal("System.String", main.Parameters[0].Type.ArrayElementType.BaseType);

			int[] lines = { 7, 7, 8, 9 };
			for (int i = 0; i < 4; i++)
			{
				AssertAt(c.Members[i], file, lines[i]);
				Assert.Same(c, c.Members[i].Parent);
			}
			Assert.Same(main, main.Statements.Parent);
		}

		[Fact]
		public void TypesAndMembersOfEveryKind()
		{
			string name;
			string[] paths;
			Parser.Parser parser = Parse(new string[] { @"namespace {0} { using Al = System.Text;
	namespace D.E { class X {} }
	interface I { int P { get; set; } void M(); event System.EventHandler H; int this[int i] { get; } }
	enum En : byte { A = 1, [Obsolete] B }
	public delegate int Dl(ref int a, out string b, params object[] c);
	public abstract class K : I
	{
		const int Z = 2;
		protected internal class Nested {}
		internal struct S {}
		public int P { get { return 0; } set {} }
		void I.M() {}
		[return: Obsolete] public abstract int[][,] F();
		event System.EventHandler H, H2;
		public event System.EventHandler E { add {} remove {} }
		public int this[int i] { get { return i; } }
		public static K operator +(K a, K b) { return a; }
		public static K operator -(K a) { return a; }
		public static implicit operator int(K a) { return 0; }
		static K() {}
		public K() : this(1) {}
		~K() {}
		static int Main() { return 0; }
	}
}" }, null, out name, out paths);
			Assert.Equal("", Errors());
			CodeNamespace ns = CodeNamespace.LookupNamespace(name, false);
			Assert.NotNull(ns.GetNamespace("D.E", false).LookupCodeTypeDeclaration("X"));
			CodeNamespaceImportAlias alias = (CodeNamespaceImportAlias) new ArrayList(ns.Imports)[0];
			Assert.Equal("Al", alias.Alias);
			Assert.Equal("System.Text", alias.Namespace);

			CodeTypeDeclaration i = ns.LookupCodeTypeDeclaration("I");
			Assert.True(i.IsInterface);
			Assert.Equal(4, i.Members.Count);
			CodeMemberProperty ip = (CodeMemberProperty)i.Members[0];
			Assert.True(ip.HasGet && ip.HasSet);
			Assert.Equal((MemberAttributes)0, ip.Attributes);

			CodeTypeDeclaration en = ns.LookupCodeTypeDeclaration("En");
			Assert.True(en.IsEnum);
			Assert.Equal("System.Byte", en.BaseTypes[0].BaseType);
			Assert.Equal("B", en.Members[1].Name);
			Assert.Equal("Obsolete", en.Members[1].CustomAttributes[0].Name);

			CodeTypeDelegate dl = (CodeTypeDelegate)ns.LookupCodeTypeDeclaration("Dl");
			Assert.Equal("System.Int32", dl.ReturnType.BaseType);
			Assert.Equal(FieldDirection.Ref, dl.Parameters[0].Direction);
			Assert.Equal(FieldDirection.Out, dl.Parameters[1].Direction);
			Assert.True(dl.Parameters[2].IsParam);

			CodeTypeDeclaration k = ns.LookupCodeTypeDeclaration("K");
			Assert.Equal(TypeAttributes.Public | TypeAttributes.Abstract, k.TypeAttributes);
			Hashtable m = new Hashtable();
			foreach (CodeTypeMember member in k.Members)
			{
				Assert.Same(k, member.Parent);
				Assert.NotNull(member.SourceLocation);
				m[member.GetType().Name + ":" + member.Name] = member;
			}
			Assert.Equal(MemberAttributes.Const, ((CodeMemberField)m["CodeMemberField:Z"]).Attributes);
			CodeTypeDeclaration nested = (CodeTypeDeclaration)m["CodeTypeDeclaration:Nested"];
			Assert.Equal(TypeAttributes.NestedFamORAssem, nested.TypeAttributes);
			Assert.Equal(MemberAttributes.ProtectedOrInternal | MemberAttributes.ProtectedAndInternal, nested.Attributes);
			Assert.Equal(TypeAttributes.NestedFamANDAssem, ((CodeTypeDeclaration)m["CodeTypeDeclaration:S"]).TypeAttributes);
			Assert.Equal("I", ((CodeMemberMethod)m["CodeMemberMethod:M"]).PrivateImplementationType.BaseType);
			CodeMemberMethod f = (CodeMemberMethod)m["CodeMemberMethod:F"];
			Assert.Equal("Obsolete", f.ReturnTypeCustomAttributes[0].Name);
			Assert.Equal(0, f.CustomAttributes.Count);
			Assert.Equal(2, f.ReturnType.ArrayRank);
			Assert.Equal(1, f.ReturnType.ArrayElementType.ArrayRank);
			Assert.NotNull(m["CodeMemberEvent:H"]);
			Assert.NotNull(m["CodeMemberEvent:H2"]);
			CodeMemberEvent e = (CodeMemberEvent)m["CodeMemberEvent:E"];
			Assert.True(e.HasAdd && e.HasRemove);
			CodeMemberIndexer ix = (CodeMemberIndexer)m["CodeMemberIndexer:Item"];
			Assert.True(ix.HasGet && !ix.HasSet);
			Assert.Equal("i", ix.IndexerDeclarator.Params[0].Name);
			CodeMemberOperator add = (CodeMemberOperator)m["CodeMemberOperator:op_Addition"];
			Assert.Equal(CodeOperatorDeclaratorType.ConditionalOperator, add.OperatorDeclaration.OperatorType);
			Assert.Equal("b", add.OperatorDeclaration.SecondArgName);
			Assert.Equal(CodeOperatorDeclaratorType.BinaryOperator, ((CodeMemberOperator)m["CodeMemberOperator:op_UnaryNegation"]).OperatorDeclaration.OperatorType);
			Assert.Equal("System.Int32", ((CodeMemberOperator)m["CodeMemberOperator:op_Implicit"]).OperatorDeclaration.ReturnType.BaseType);
			Assert.NotNull(m["CodeTypeConstructor:K"]);
			Assert.Equal(1, ((CodePrimitiveExpression)((CodeConstructor)m["CodeConstructor:K"]).ChainedConstructorArgs[0]).Value);
			Assert.NotNull(m["CodeDestructor:K"]);
			Assert.NotNull(m["CodeEntryPointMethod:Main"]);
		}

		[Fact]
		public void LiteralsHaveTheirClrTypes()
		{
			string name;
			string[] paths;
			Parse(new string[] { "class {0} { object a = 0x1FUL, b = 1.5e3f, c = '\\u0041', d = @\"a\"\"b\", e = 10m, f = 3000000000, g = 2L, h = 1e2; }" }, null, out name, out paths);
			Assert.Equal("", Errors());
			CodeTypeMemberCollection fields = CodeNamespace.Root.LookupCodeTypeDeclaration(name).Members;
			object[] values = { 31UL, 1500f, 'A', "a\"b", 10m, 3000000000U, 2L, 100.0 };
			for (int i = 0; i < values.Length; i++)
			{
				object value = ((CodePrimitiveExpression)((CodeMemberField)fields[i]).InitExpression).Value;
				Assert.Equal(values[i].GetType(), value.GetType());
				Assert.Equal(values[i], value);
			}
			Assert.True(((CodePrimitiveExpression)((CodeMemberField)fields[3]).InitExpression).IsVerbatimString);
		}

		private const string Preprocessed = @"#define X
#undef X
class {0}
{
#region fields
#if DEBUG && !X
	int a;
#elif false
	int b;
#else
	int c;
#endif
#endregion
	string s = @""one
two"";
	int d;
#line 100
	int e;
}
";

		[Theory]
		[InlineData(null, "c")]
		[InlineData(new string[] { "DEBUG" }, "a")]
		public void PreprocessorKeepsTheActiveBranchAndCountsLines(string[] defines, string kept)
		{
			string name;
			string[] paths;
			Parse(new string[] { Preprocessed }, defines, out name, out paths);
			Assert.Equal("", Errors());
			CodeTypeMemberCollection members = CodeNamespace.Root.LookupCodeTypeDeclaration(name).Members;
			Assert.Equal(4, members.Count);
			Assert.Equal(kept, members[0].Name);
			Assert.Equal(kept == "a" ? 7 : 11, members[0].SourceLocation.LineNumber);
			Assert.Equal(16, members[2].SourceLocation.LineNumber);
			Assert.Equal(100, members[3].SourceLocation.LineNumber);
			Assert.Equal(paths[0], members[3].SourceLocation.FileName);
		}

		[Fact]
		public void LexicalAndPreprocessorErrorsAreReportedWithTheirLines()
		{
			string name;
			string[] paths;
			Parse(new string[] { "class {0}\n{\n#define Y\n#warning w\n#error e\n\tchar c = 'ab';\n\tstring s = \"\\q\";\n\tint i = 99999999999999999999;\n #if\n#endif\n#endregion\n\tint j = 1; #if X\n}\n#if true\n/* open" }, null, out name, out paths);
			Assert.Equal("1032@3 1029@5 1012@6 1009@7 1021@8 1517@9 1028@11 1040@12 1035@15 1027@15", Errors());
			Assert.Equal(1, Report.Warnings.Count);
			Assert.Contains("(4,1): warning CS1030", (string)Report.Warnings[0]);
			Assert.Equal(4, CodeNamespace.Root.LookupCodeTypeDeclaration(name).Members.Count);
		}

		[Fact]
		public void SyntaxErrorsAreReportedAndParsingGoesOn()
		{
			string name;
			string[] paths;
			Parser.Parser parser = Parse(new string[] {
				"using System;\nclass {0}\n{\n\tint a\n\tint b;\n\tpublic public void M() {}\n\tint c = 1 int d;\n\treadonly void N() {}\n\t+ int e;\n}\n}\nusing System;\nnamespace {0}N { class C {} }",
				"namespace {0}N\n{\n\tclass C {}\n\tstruct {0}S\n}\nclass" },
				null, out name, out paths);
			Assert.Equal("1002@4 1004@6 1002@7 106@8 1519@9 1022@11 1529@12 101@3 1514@5 1001@6", Errors());
			Assert.Equal(2, parser.CCUC.Count);
			CodeTypeDeclaration type = CodeNamespace.Root.LookupCodeTypeDeclaration(name);
			string members = "";
			foreach (CodeTypeMember member in type.Members)
				members += member.Name;
			Assert.Equal("abMcNe", members);
			Assert.Equal(paths[0], CodeNamespace.LookupNamespace(name + "N", false).LookupCodeTypeDeclaration("C").SourceLocation.FileName);

			Report.Clear();
			new Parser.Parser(null).Parse(new string[] { paths[0] }, null);
			new Parser.Parser(null).Parse(null, null);
			Assert.Equal(2, Report.Errors.Count);
			Assert.Contains("CS2001", (string)Report.Errors[0]);
			Assert.Contains("CS2008", (string)Report.Errors[1]);
		}
	}
}
