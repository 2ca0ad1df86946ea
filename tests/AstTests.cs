/*
 * Checks with xUnit the core rules of the AST model that the rest of the program relies on: each
 * modifier in MemberAttributes owns one bit and the masks split them, CodeTypeReference names and
 * ranks arrays as Type does, namespaces form a tree under the static CodeNamespace.Root, type
 * kinds exclude one another, Clone copies collections but shares their items, and primitive kinds
 * and source locations get defaults. The namespace test adds to Root itself, so what it registers
 * stays for every later test in the process.
 */
using System;
using System.Reflection;
using Briraria.AST;
using Xunit;
using AttributeTargets = Briraria.AST.AttributeTargets;

namespace Briraria.Tests
{
	/// <summary>
	/// The AST core rules the parser, the weaver and the generator rest on.
	/// </summary>
	public class AstTests
	{
		[Fact]
		public void MemberAttributesGiveOneBitAModifier()
		{
			// Only single modifiers are listed here; the masks combine several and are checked
			// after the loop.
			MemberAttributes[] modifiers = {
				MemberAttributes.Public, MemberAttributes.Private, MemberAttributes.Assembly, MemberAttributes.Family,
				MemberAttributes.FamilyAndAssembly, MemberAttributes.FamilyOrAssembly, MemberAttributes.ProtectedOrInternal,
				MemberAttributes.ProtectedAndInternal, MemberAttributes.Abstract, MemberAttributes.Final, MemberAttributes.Static,
				MemberAttributes.Override, MemberAttributes.Const, MemberAttributes.Virtual, MemberAttributes.Sealed,
				MemberAttributes.ReadOnly, MemberAttributes.Volatile, MemberAttributes.Unsafe, MemberAttributes.External,
				MemberAttributes.New, MemberAttributes.Overloaded, MemberAttributes.VTable, MemberAttributes.InstanceLevel };
			MemberAttributes seen = 0;
			foreach (MemberAttributes m in modifiers)
			{
				// The generator prints every modifier m with (a & m) != 0: no two may share a bit.
				Assert.Equal(0, (int) (seen & m));
				// A modifier with value zero, or with two bits, fails here.
				Assert.Equal(1, CountBits((int) m));
				// seen gathers the bits checked so far, so each modifier is compared with all the
				// ones before it.
				seen |= m;
			}
			// "No body" is (a & ScopeMask) == Abstract, also for abstract override and new abstract.
			Assert.Equal(MemberAttributes.Abstract, (MemberAttributes.Abstract | MemberAttributes.Override | MemberAttributes.New | MemberAttributes.Public) & MemberAttributes.ScopeMask);
			// Static lies inside ScopeMask, so abstract static does not count as having no body.
			Assert.NotEqual(MemberAttributes.Abstract, (MemberAttributes.Abstract | MemberAttributes.Static) & MemberAttributes.ScopeMask);
			// New lies inside VTableMask and Static does not.
			Assert.Equal(MemberAttributes.New, (MemberAttributes.New | MemberAttributes.Static) & MemberAttributes.VTableMask);
			// Both protected spellings lie inside AccessMask, so masking it off leaves only
			// Static.
			Assert.Equal(MemberAttributes.Static, (MemberAttributes.Family | MemberAttributes.ProtectedOrInternal | MemberAttributes.Static) & ~MemberAttributes.AccessMask);
			// Spellings and defaults the callers rely on.
			Assert.Equal(CodeBinaryOperatorType.IdentityInEquality, CodeBinaryOperatorType.IdentityInequality);
			Assert.Equal(CodeRelationalExpressionType.GreaterThan, CodeRelationalExpressionType.GT);
			Assert.Equal(FieldDirection.In, default(FieldDirection));
			Assert.Equal(AttributeTargets.None, new CodeAttributeDeclaration().Target);
		}

		private static int CountBits(int v)
		{
			int n = 0;
			// v &= v - 1 clears the lowest set bit, so the loop runs once per bit: 12 (1100)
			// becomes 8, then 0, giving 2.
			for (; v != 0; v &= v - 1)
				n++;
			return n;
		}

		/// <summary>
		/// For int[][,] the outer array is the jagged one, so its rank is 1, while the name shows
		/// the inner rank first.
		/// </summary>
		[Theory]
		[InlineData(typeof(int), "System.Int32", 0)]
		[InlineData(typeof(string[]), "System.String[]", 1)]
		[InlineData(typeof(int[,]), "System.Int32[,]", 2)]
		[InlineData(typeof(int[][,]), "System.Int32[,][]", 1)]
		public void TypeReferenceOfTypeNamesItAsTypeGetTypeReadsIt(Type type, string name, int rank)
		{
			CodeTypeReference r = new CodeTypeReference(type);
			Assert.Equal(name, r.ToString());
			Assert.Equal(type, Type.GetType(r.ToString()));
			Assert.Equal(rank, r.ArrayRank);
			// BaseType is the innermost element, as the generator and the patterns compare it.
			Assert.Equal(name.Split('[')[0], r.BaseType);
		}

		[Fact]
		public void TypeReferenceOfNameAndRankIsAnArray()
		{
			CodeTypeReference r = new CodeTypeReference("System.Object", 1);
			Assert.Equal("System.Object", r.ArrayElementType.BaseType);
			Assert.Null(r.ArrayElementType.ArrayElementType);
			Assert.Equal("System.Object[]", r.ToString());
			// Wrapping a rank-2 reference in a rank-1 one prints the inner rank first, matching
			// the Type names above.
			Assert.Equal("N.C[,][]", new CodeTypeReference(new CodeTypeReference("N.C", 2), 1).ToString());
			// A plain name stays as written, and a method returns void unless told otherwise.
			Assert.Equal("int", new CodeTypeReference("int").ToString());
			Assert.Equal("System.Void", new CodeMemberMethod().ReturnType.BaseType);
		}

		[Fact]
		public void NamespacesBuildTheRootTreeAndHoldTheirTypes()
		{
			// With true, the missing namespaces are created, here both AstTestsA and AstTestsA.B.
			CodeNamespace b = CodeNamespace.Root.GetNamespace("AstTestsA.B", true);
			CodeNamespace a = (CodeNamespace) b.Parent;
			Assert.Equal("AstTestsA.B", b.FullName);
			Assert.Equal("B", b.Name);
			Assert.Same(CodeNamespace.Root, a.Parent);
			Assert.Same(b, CodeNamespace.LookupNamespace("AstTestsA.B", false));
			Assert.Same(b, a.GetNamespace("B", false));
			Assert.True(CodeNamespace.IsNamespace("AstTestsA.B"));
			// With false, a missing namespace gives null and nothing is created.
			Assert.Null(CodeNamespace.LookupNamespace("AstTestsA.X", false));

			CodeTypeDeclaration c = new CodeTypeDeclaration();
			c.Name = "C";
			b.AddType(c);
			Assert.Same(c, CodeNamespace.LookupNamespace("AstTestsA.B", false).LookupCodeTypeDeclaration("C"));
			CodeTypeDeclaration twin = new CodeTypeDeclaration();
			twin.Name = "C";
			// A second type of the same name in one namespace throws.
			Assert.Throws<ArgumentException>(() => b.AddType(twin));
			// A type cannot become the parent of a namespace.
			Assert.Throws<ArgumentException>(() => b.Parent = c);

			CodeNamespaceCollection list = new CodeNamespaceCollection();
			list.Add(a);
			list.Add(b);
			// Adding the list to itself doubles it from 2 to 4, duplicates kept.
			list.AddRange(list);
			Assert.Equal(4, list.Count);
		}

		[Fact]
		public void TypeKindsFollowCodeDomSoAnAspectStaysAClass()
		{
			CodeTypeDeclaration t = new CodeTypeDeclaration();
			Assert.True(t.IsClass);
			Assert.Equal(TypeAttributes.Public, t.TypeAttributes);
			t.IsStruct = true;
			Assert.False(t.IsClass);
			t.IsInterface = true;
			Assert.False(t.IsStruct);
			Assert.False(t.IsClass);
			// Clearing IsClass on an interface leaves it an interface, while setting IsClass
			// clears IsInterface.
			t.IsClass = false;
			Assert.True(t.IsInterface);
			t.IsClass = true;
			Assert.False(t.IsInterface);
			// IsAspect assigns IsClass = false; the generator prints methods only in classes.
			CodeAspectDeclaration aspect = new CodeAspectDeclaration("Trace");
			Assert.True(aspect.IsClass);
			Assert.False(aspect.IsInterface || aspect.IsStruct || aspect.IsEnum);
		}

		[Fact]
		public void CloneOfAMemberGivesNewCollectionsOfTheSameItems()
		{
			CodeConstructor ctor = new CodeConstructor();
			ctor.Name = "C";
			CodePrimitiveExpression arg = new CodePrimitiveExpression(1);
			ctor.BaseConstructorArgs.Add(arg);
			CodeCommentStatement comment = new CodeCommentStatement(new CodeComment("c"));
			ctor.Comments.Add(comment);

			CodeConstructor copy = (CodeConstructor) ctor.Clone();
			Assert.Equal("C", copy.Name);
			Assert.NotSame(ctor.BaseConstructorArgs, copy.BaseConstructorArgs);
			Assert.Same(arg, copy.BaseConstructorArgs[0]);
			Assert.NotSame(ctor.Comments, copy.Comments);
			Assert.Same(comment, copy.Comments[0]);
			// Clone is shallow: the copy's collection grows alone, so the original keeps one
			// argument.
			copy.BaseConstructorArgs.Add(new CodePrimitiveExpression(2));
			Assert.Single(ctor.BaseConstructorArgs);
			// A snippet without text keeps a null Text through Clone.
			Assert.Null(((CodeSnippetTypeMember) new CodeSnippetTypeMember().Clone()).Text);
		}

		[Fact]
		public void PrimitiveKindFollowsTheValueAndLocationsDefaultToUndefined()
		{
			// The kind follows the runtime type of the value, and null gives Primitive.Null.
			Assert.Equal(Primitive.Null, new CodePrimitiveExpression(null).PrimitiveType);
			Assert.Equal(Primitive.String, new CodePrimitiveExpression("s").PrimitiveType);
			Assert.Equal(Primitive.Int8, new CodePrimitiveExpression((sbyte) 1).PrimitiveType);
			Assert.Equal(Primitive.UInt64, new CodePrimitiveExpression(1UL).PrimitiveType);
			Assert.Equal(Primitive.Float, new CodePrimitiveExpression(1.5f).PrimitiveType);
			Assert.Equal(Primitive.Bool, new CodePrimitiveExpression(true).PrimitiveType);
			// Join points and the generator read SourceLocation without a null check.
			Assert.Same(CodeLinePragma.Undefined, new CodeBlockStatement().SourceLocation);
			// Collections carry a source location as well, not only statements.
			Assert.Same(CodeLinePragma.Undefined, new CodeExpressionCollection().SourceLocation);
		}
	}
}
