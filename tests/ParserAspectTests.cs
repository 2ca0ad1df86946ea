/*
 * Parses the Aspect source and walks the resulting tree. It checks each member's node type,
 * parent, source line and parts, and the shape of each pointcut expression. An expression's Type
 * holds its operator, Left the part before the operator, and PCD the designator after it, and
 * Single checks the single-designator form. The second test feeds malformed aspect code and
 * compares the reported errors, each shown as code@line. It then shows that parsing went on, so
 * later members and types are still built.
 */
using System;
using Briraria.AST;
using Briraria.Utils;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// The aspect syntax of the parser: aspects, advice, bindings, pointcuts, designators,
	/// patterns, and the errors of malformed aspect code.
	/// </summary>
	public class ParserAspectTests
	{
		private const string Aspect = @"namespace {0}
{
	public instancelevel aspect Tr
	{
		pointcut p() : execution(public void {0}.C.M(..));
		before() : p() && within(C) { System.Console.WriteLine(thisJoinPoint.Kind); }
		after(C c) : this(c) && execution(* *.*(..)) : Log(c);
		pointcut q() : a() || b() && !c();
		action Act(int x) : cflow(call(* *.*(..))) && conditional(if);
		abstract pointcut ap(int y);
		role R { int f; }
		int around(int z) : iteration(dowhile) { return z; }
	}
}";

		/// <summary>
		/// Fails unless e wraps exactly one designator whose Parent is e. The cast throws if the
		/// designator is of another type.
		/// </summary>
		private static T Single<T>(CodePointcutExpression e) where T : CodePointcutDesignator
		{
			Assert.Equal(CodePointcutExpressionType.Single, e.Type);
			Assert.Same(e, e.PCD.Parent);
			return (T)e.PCD;
		}

		[Fact]
		public void AspectMembersBuildTheirNodes()
		{
			string name;
			string[] paths;
			ParserDeclarationTests.Parse(new string[] { Aspect }, null, out name, out paths);
			Assert.Equal("", ParserDeclarationTests.Errors());
			CodeNamespace ns = CodeNamespace.LookupNamespace(name, false);
			CodeAspectDeclaration tr = (CodeAspectDeclaration)ns.LookupCodeTypeDeclaration("Tr");
			// InstanceLevel is tested by masking, since Attributes can hold other flags such as
			// Public.
			Assert.Equal(MemberAttributes.InstanceLevel, tr.Attributes & MemberAttributes.InstanceLevel);
			Assert.Equal(paths[0], tr.SourceLocation.FileName);
			Assert.Equal(3, tr.SourceLocation.LineNumber);
			Assert.Equal(8, tr.Members.Count);
			for (int i = 0; i < 8; i++)
			{
				Assert.Same(tr, tr.Members[i].Parent);
				Assert.Equal(i + 5, tr.Members[i].SourceLocation.LineNumber);
			}

			CodeMemberPointcut p = (CodeMemberPointcut)tr.Members[0];
			Assert.Equal("p", p.Name);
			// Empty parentheses give null Params, not an empty collection.
			Assert.Null(p.Params);
			Assert.Same(p, p.Pointcuts.Parent);
			CodeMethodPattern mp = (CodeMethodPattern)Single<CodeExecutionPointcutDesignator>(p.Pointcuts).Pattern;
			Assert.Equal(MemberAttributes.Public, mp.memberattributes);
			Assert.Equal("System.Void", mp.ReturnType.BaseType);
			// "{0}.C.M" splits on dots into the name, C and M.
			Assert.Equal(new string[] { name, "C", "M" }, Strings(mp.Pattern));
			Assert.Null(mp.Params);
			Assert.Same(ns, mp.EnclosingNamespace);

			CodeMemberBeforeAdvice before = (CodeMemberBeforeAdvice)tr.Members[1];
			Assert.Equal(1, before.Parameters.Count);
			// The before advice is declared with no parameters but gets thisJoinPoint added.
			Assert.Equal("thisJoinPoint", before.Parameters[0].Name);
			Assert.Equal("System.Void", before.ReturnType.BaseType);
			Assert.Equal(1, before.Statements.Count);
			CodePointcutExpression and = before.Pointcuts;
			Assert.Equal(CodePointcutExpressionType.And, and.Type);
			Assert.Same(and, and.Left.Parent);
			// For p() && within(C), Left is the named designator p and PCD is within.
			CodeNamedPointcutDesignator named = Single<CodeNamedPointcutDesignator>(and.Left);
			Assert.Equal("p", named.Name);
			Assert.Null(named.Params);
			CodeTypePattern within = (CodeTypePattern)((CodeWithinPointcutDesignator)and.PCD).Pattern;
			Assert.Equal(new string[] { "C" }, Strings(within.Pattern));
			Assert.Same(ns, within.EnclosingNamespace);

			CodeMemberAfterBinding binding = (CodeMemberAfterBinding)tr.Members[2];
			Assert.Equal("Log", binding.Method);
			Assert.Equal("c", binding.Parameters[0].Name);
			Assert.IsType<CodeThisPointcutDesignator>(binding.Pointcuts.Left.PCD);
			CodeMethodPattern any = (CodeMethodPattern)((CodeExecutionPointcutDesignator)binding.Pointcuts.PCD).Pattern;
			// "*" becomes "any" in both the return type and the pattern, "*.*" gives two "any"
			// segments, and no modifiers give 0.
			Assert.Equal("any", any.ReturnType.BaseType);
			Assert.Equal(new string[] { "any", "any" }, Strings(any.Pattern));
			Assert.Equal((MemberAttributes)0, any.memberattributes);

			// a() || b() && !c() is read left to right: AndBang(Or(a, b), c).
			CodePointcutExpression q = ((CodeMemberPointcut)tr.Members[3]).Pointcuts;
			Assert.Equal(CodePointcutExpressionType.AndBang, q.Type);
			Assert.Equal("c", ((CodeNamedPointcutDesignator)q.PCD).Name);
			Assert.Equal(CodePointcutExpressionType.Or, q.Left.Type);
			Assert.Equal("a", Single<CodeNamedPointcutDesignator>(q.Left.Left).Name);
			Assert.Equal("b", ((CodeNamedPointcutDesignator)q.Left.PCD).Name);

			CodeMemberAction act = (CodeMemberAction)tr.Members[4];
			Assert.Equal("Act", act.Name);
			Assert.Equal("x", act.Parameters[0].Name);
			// For cflow(...) && conditional(if), Left holds cflow and PCD holds conditional.
			CodeCflowPointcutDesignator cflow = Single<CodeCflowPointcutDesignator>(act.Pointcuts.Left);
			Assert.IsType<CodeConditionalPointcutDesignator>(act.Pointcuts.PCD);

			CodeMemberAbstractPointcut ap = (CodeMemberAbstractPointcut)tr.Members[5];
			Assert.Equal("y", ap.Params[0].Name);
			// abstract is the only attribute recorded.
			Assert.Equal(MemberAttributes.Abstract, ap.Attributes);

			CodeMemberRole role = (CodeMemberRole)tr.Members[6];
			Assert.Equal("f", role.Members[0].Name);
			Assert.Same(role, role.Members[0].Parent);

			CodeMemberAroundAdvice around = (CodeMemberAroundAdvice)tr.Members[7];
			// The around advice is declared int but returns System.Object, and thisJoinPoint and
			// adp are appended after z.
			Assert.Equal("System.Object", around.ReturnType.BaseType);
			Assert.Equal(new string[] { "z", "thisJoinPoint", "adp" }, new string[] { around.Parameters[0].Name, around.Parameters[1].Name, around.Parameters[2].Name });
			Assert.IsType<CodeIterationPointcutDesignator>(around.Pointcuts.PCD);
		}

		/// <summary>
		/// Copies the StringCollection into an array so Assert.Equal compares the segments in
		/// order.
		/// </summary>
		private static string[] Strings(System.Collections.Specialized.StringCollection c)
		{
			string[] s = new string[c.Count];
			c.CopyTo(s, 0);
			return s;
		}

		[Fact]
		public void MalformedAspectCodeIsReportedAndParsingGoesOn()
		{
			string name;
			string[] paths;
			ParserDeclarationTests.Parse(new string[] { @"class {0}
{
	pointcut a() : cflow(a() && b());
	pointcut b() : execution(* get*(..));
	pointcut c() : conditional(foo) || iteration(until);
	pointcut d() : p(x);
	pointcut e() : execution(* M(int));
	pointcut f() : foo;
	before() : a() && { }
	int g;
}
interface I{0} { before() : a() {} void M(); }
struct S{0} { int h; pointcut p() : within(*); }" }, null, out name, out paths);
			Assert.Equal("-303@3 -302@4 -301@5 -304@6 -306@7 -301@8 -301@9 -305@12 -305@13", ParserDeclarationTests.Errors());
			CodeTypeDeclaration c = CodeNamespace.Root.LookupCodeTypeDeclaration(name);
			Assert.Equal(8, c.Members.Count);
			Assert.IsType<CodeMemberBeforeAdvice>(c.Members[6]);
			Assert.Equal("g", c.Members[7].Name);
			// The rejected advice in the interface leaves no member ahead of M, and the struct
			// keeps h first.
			Assert.Equal("M", CodeNamespace.Root.LookupCodeTypeDeclaration("I" + name).Members[0].Name);
			Assert.Equal("h", CodeNamespace.Root.LookupCodeTypeDeclaration("S" + name).Members[0].Name);
		}
	}
}
