/*
 * Builds code trees by hand, with each node's Parent set, and wraps members and statements in join
 * points. It then checks which of those join points each pointcut expression selects. Match
 * returns the selected join points in the order they were added to the collection, so the expected
 * arrays follow that order. The named-pointcut case sets parents on the designator and its
 * expression, after which "fields" is found among C's members. The second test hand-builds a
 * class, turns it into C# with BrirariaCodeGenerator, compiles the text with CSharpCodeProvider,
 * and calls the compiled Run on a single instance.
 */
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Briraria.AST;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.CodeGeneration;
using Microsoft.CSharp;
using Xunit;

namespace Briraria.Tests
{
	/// <summary>
	/// Pointcut matching over hand-built join points, and the generator's output compiled by the C#
	/// compiler.
	/// </summary>
	public class CrosscutTests
	{
		/// <summary>
		/// These are pattern segments. "any" matches any name, which is why any.Run selects the Run
		/// in D as well as the Run in C.
		/// </summary>
		static StringCollection Names(params string[] names)
		{
			StringCollection s = new StringCollection();
			s.AddRange(names);
			return s;
		}

		/// <summary>
		/// Links the method to its type and the method's statement collection to the method. A
		/// statement added through AddStatement then has the chain statement, statement collection,
		/// method, type.
		/// </summary>
		static CodeMemberMethod Method(CodeTypeDeclaration type, string name, MemberAttributes attributes)
		{
			CodeMemberMethod m = new CodeMemberMethod();
			m.Name = name;
			m.Attributes = attributes;
			m.Parent = type;
			m.Statements.Parent = m;
			type.Members.Add(m);
			return m;
		}

		/// <summary>
		/// The statement's parent is the collection itself, not the method.
		/// </summary>
		static CodeStatement AddStatement(CodeMemberMethod m, CodeStatement s)
		{
			m.Statements.Add(s);
			s.Parent = m.Statements;
			return s;
		}

		static CodeTypeDeclaration Class(CodeObject parent, string name)
		{
			CodeTypeDeclaration c = new CodeTypeDeclaration();
			c.Name = name;
			c.IsClass = true;
			c.Parent = parent;
			return c;
		}

		static CodeExpression Id(string name)
		{
			return new CodeIdentifierExpression(name);
		}

		/// <summary>
		/// Match returns an untyped collection. Cast and ToArray turn it into an array that
		/// Assert.Equal can compare element by element, in order.
		/// </summary>
		static CodeJoinPoint[] Matched(CodePointcutExpression e, CodeJoinPointCollection jpc)
		{
			return e.Match(jpc).Cast<CodeJoinPoint>().ToArray();
		}

		[Fact]
		public void PointcutsSelectJoinPointsByKindPatternAndOperator()
		{
			CodeNamespace ns = ASTFactory.Namespace(null, "CrosscutTests");
			CodeTypeDeclaration c = Class(ns, "C");
			CodeTypeDeclaration d = Class(ns, "D");
			CodeMemberField x = new CodeMemberField("int", "x");
			x.Parent = c;
			c.Members.Add(x);
			CodeMemberMethod run = Method(c, "Run", MemberAttributes.Public);
			CodeStatement ifStmt = AddStatement(run, new CodeIfStatement(Id("b"), new CodeBlockStatement()));
			CodeStatement loop = AddStatement(run, new CodeWhileStatement(Id("b"), new CodeBlockStatement()));
			CodeMemberMethod count = Method(c, "Count", MemberAttributes.Public | MemberAttributes.Static);
			CodeMemberMethod runD = Method(d, "Run", MemberAttributes.Public);

			CodeJoinPoint execRun = new CodeExecutionJoinPoint(ASTFactory.FullName(run), run);
			CodeJoinPoint execCount = new CodeExecutionJoinPoint(ASTFactory.FullName(count), count);
			CodeJoinPoint get = new CodeFieldGetJoinPoint(ASTFactory.FullName(x), x);
			CodeJoinPoint set = new CodeFieldSetJoinPoint(ASTFactory.FullName(x), x);
			CodeJoinPoint ifJp = new CodeIfStatementJoinPoint(ASTFactory.FullName(ifStmt), (CodeIfStatement)ifStmt);
			CodeJoinPoint loopJp = new CodeIterationStatementJoinPoint(ASTFactory.FullName(loop), (CodeIterationsStatement)loop);
			CodeJoinPoint execD = new CodeExecutionJoinPoint(ASTFactory.FullName(runD), runD);
			CodeJoinPointCollection jpc = new CodeJoinPointCollection();
			foreach (CodeJoinPoint jp in new[] { execRun, execCount, get, set, ifJp, loopJp, execD })
				jpc.Add(jp);

			// Zero attributes with "any" as the return type and null parameters selects Run in
			// both C and D, whether or not Run is static. Null parameters is what the parser
			// produces for (..).
			CodePointcutExpression runs = new CodePointcutExpression(new CodeExecutionPointcutDesignator(
				new CodeMethodPattern(0, new CodeTypeReference("any"), Names("any", "Run"), null)));
			CodePointcutExpression withinC = new CodePointcutExpression(new CodeWithinPointcutDesignator(new CodeTypePattern(Names("CrosscutTests", "C"))));
			CodeFgetPointcutDesignator fget = new CodeFgetPointcutDesignator(new CodeFieldPattern(Names("any", "x"), new CodeTypeReference("int")));
			CodeFsetPointcutDesignator fset = new CodeFsetPointcutDesignator(new CodeFieldPattern(Names("any", "x"), new CodeTypeReference("int")));
			// This is the Or of the field-get and field-set designators.
			CodePointcutExpression fields = new CodePointcutExpression(new CodePointcutExpression(fget), CodePointcutExpressionType.Or, fset);
			// notC starts as a single expression around withinC and is then switched to Not, which
			// negates withinC.
			CodePointcutExpression notC = new CodePointcutExpression(withinC);
			notC.Type = CodePointcutExpressionType.Not;

			// Count is not selected because its name differs from Run, even though its type is C.
			Assert.Equal(new[] { execRun, execD }, Matched(runs, jpc));
			// fget alone leaves out set, so the two field kinds are told apart.
			Assert.Equal(new[] { get }, Matched(new CodePointcutExpression(fget), jpc));
			// within(C) also covers the field and the if and while statements inside C.Run, not
			// only C's methods.
			Assert.Equal(new[] { execRun, execCount, get, set, ifJp, loopJp }, Matched(withinC, jpc));
			Assert.Equal(new[] { execRun }, Matched(new CodePointcutExpression(withinC, CodePointcutExpressionType.And, runs), jpc));
			// AndBang keeps what the left side selects and the right side does not: C's join
			// points minus execRun.
			Assert.Equal(new[] { execCount, get, set, ifJp, loopJp }, Matched(new CodePointcutExpression(withinC, CodePointcutExpressionType.AndBang, runs), jpc));
			Assert.Equal(new[] { get, set }, Matched(fields, jpc));
			Assert.Equal(new[] { execD }, Matched(notC, jpc));

			// this(self) keeps the join points that have a this, and binds the parameter.
			CodeParameterBinding[] bindings = { new CodeParameterBinding() };
			bindings[0].Param = new CodeParameterDeclarationExpression(new CodeTypeReference("System.Object"), "self");
			// Binding starts as NONE, so the THIS checked below shows that Match set it.
			bindings[0].Binding = CodeParameterBindingType.NONE;
			CodePointcutExpression withThis = new CodePointcutExpression(withinC, CodePointcutExpressionType.And, new CodeThisPointcutDesignator("self"));
			// execCount is the only one of C's join points dropped, since Count is static and has
			// no this.
			Assert.Equal(new[] { execRun, get, set, ifJp, loopJp }, withThis.Match(jpc, bindings).Cast<CodeJoinPoint>().ToArray());
			Assert.Equal(CodeParameterBindingType.THIS, bindings[0].Binding);

			// A named pointcut is looked up in the type that holds the designator.
			c.Members.Add(new CodeMemberPointcut("fields", null, fields));
			CodeNamedPointcutDesignator named = new CodeNamedPointcutDesignator("fields", null);
			CodePointcutExpression usesNamed = new CodePointcutExpression(named);
			named.Parent = usesNamed;
			usesNamed.Parent = run;
			// "fields" is resolved through run to its type C, so the result matches the fields
			// expression directly.
			Assert.Equal(new[] { get, set }, Matched(usesNamed, jpc));
		}

		[Fact]
		public void GeneratedClassCompilesAndRuns()
		{
			// With no namespace the class compiles to the top-level type Counter, which is the
			// name looked up after compiling.
			CodeTypeDeclaration c = Class(null, "Counter");
			c.Members.Add(new CodeMemberField("System.Int32", "count"));
			// Final, char's default, a sized array, a throw and *p come out as C#.
			CodeMemberField letter = new CodeMemberField("System.Char", "letter");
			letter.InitExpression = ASTFactory.DefaultValue("char");
			c.Members.Add(letter);
			CodeArrayCreateExpression slots = new CodeArrayCreateExpression("System.Int32", new CodeExpressionCollection());
			// The size is set while the initializer list stays empty, so the generator emits a
			// sized array.
			slots.Size = 2;
			CodeMemberField slotsField = new CodeMemberField("System.Int32[]", "slots");
			slotsField.InitExpression = slots;
			slotsField.Attributes = MemberAttributes.Public;
			c.Members.Add(slotsField);
			CodeMemberMethod first = Method(c, "First", MemberAttributes.Public | MemberAttributes.Static | MemberAttributes.Unsafe);
			first.ReturnType = new CodeTypeReference("System.Int32");
			first.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference("System.Int32*"), "p"));
			// ReferenceContent on p is *p, which only compiles with the /unsafe option below.
			first.Statements.Add(new CodeReturnStatement(new CodeUnaryOperatorExpression(Id("p"), CodeUnaryOperatorType.ReferenceContent)));
			CodeMemberMethod run = Method(c, "Run", MemberAttributes.Public | MemberAttributes.Final);
			run.ReturnType = new CodeTypeReference("System.Int32");
			run.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference("System.Int32"), "n"));

			CodeBlockStatement step = new CodeBlockStatement();
			step.Block.Add(new CodeAssignStatement(Id("count"), new CodeBinaryOperatorExpression(Id("count"), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))));
			run.Statements.Add(new CodeWhileStatement(new CodeBinaryOperatorExpression(Id("count"), CodeBinaryOperatorType.LessThan, Id("n")), step));
			CodeBlockStatement big = new CodeBlockStatement();
			big.Block.Add(new CodeReturnStatement(new CodePrimitiveExpression(1)));
			run.Statements.Add(new CodeIfStatement(new CodeBinaryOperatorExpression(Id("count"), CodeBinaryOperatorType.GreaterThan, new CodePrimitiveExpression(10)), big));
			CodeBlockStatement fail = new CodeBlockStatement();
			fail.Block.Add(new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference("System.Exception"))));
			// Run throws if letter is not '\0'. Run returning normally therefore shows that the
			// generated default for char compares equal to '\0'.
			run.Statements.Add(new CodeIfStatement(new CodeBinaryOperatorExpression(Id("letter"), CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression('\0')), fail));
			run.Statements.Add(new CodeReturnStatement(new CodePrimitiveExpression(0)));

			CodeCompileUnit unit = new CodeCompileUnit();
			unit.Types.Add(c);
			StringWriter text = new StringWriter();
			new BrirariaCodeGenerator().GenerateCodeFromCompileUnit(unit, text);

			CompilerParameters options = new CompilerParameters();
			options.GenerateInMemory = true;
			options.CompilerOptions = "/unsafe";
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, text.ToString());
			// On failure, the message carries the generated source followed by each compiler
			// error.
			Assert.True(results.Errors.Count == 0, text + string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));

			object counter = System.Activator.CreateInstance(results.CompiledAssembly.GetType("Counter"));
			System.Reflection.MethodInfo method = counter.GetType().GetMethod("Run");
			// count is an instance field that persists between calls. Run(5) loops count from 0 to
			// 5, which is not above 10, so it returns 0.
			Assert.Equal(0, method.Invoke(counter, new object[] { 5 }));
			// On the same instance count continues from 5 to 20, which is above 10, so the early
			// return gives 1.
			Assert.Equal(1, method.Invoke(counter, new object[] { 20 }));
		}
	}
}
