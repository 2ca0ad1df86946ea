/*
 * Walks the program tree depth first from CodeNamespace.Root and reports each node it enters, and
 * for many kinds also the point where it leaves, to the static ASTAnnouncer. On the way down it
 * sets each child's Parent link. A subclass starts a walk with Visit or VisitOnlyTypes, and the
 * ShortPass flag these set decides in VisitType whether member bodies are entered at all. Dispatch
 * runs through chains of type tests (VisitTypeMembers, VisitStatement, VisitEmbeddedStatement,
 * VisitExpression and smaller ones), each handing the node to a per-kind method that announces it
 * and then recurses into its children. Unknown statement kinds throw ArgumentException, while
 * unknown member and expression kinds are passed over silently.
 */
using System;
using System.Collections;
using Briraria.Analysis;

namespace Briraria.AST {
	/// <summary>
	/// Base for compiler passes that need to walk the whole tree. It holds no node state of its own
	/// beyond ShortPass, so every result of a walk comes from ASTAnnouncer listeners and from the
	/// Parent links written into the nodes.
	/// </summary>
	public abstract class ASTVisitor : CompilerPass {

		/// <summary>
		/// When true, VisitType descends only into nested type declarations and skips every other
		/// member. It is set at the start of each walk and keeps its value until the next walk
		/// begins.
		/// </summary>
		private bool ShortPass;

		public ASTVisitor()
		{
		}

		/// <summary>
		/// Full walk: namespaces, types, members, statements and expressions, followed by a single
		/// finish announcement.
		/// </summary>
		protected void Visit() { 
			// The flag must be reset here because it persists after a VisitOnlyTypes walk. Without
			// the reset, a later full walk would silently skip every member body.
			ShortPass = false;
			VisitNamespace(CodeNamespace.Root);
			// This is sent only after the entire tree from the root has been walked, so listeners
			// can treat it as end of pass.
			ASTAnnouncer.AnnounceFinishPassVisited();
		}
		
		/// <summary>
		/// Shallow walk: announces namespaces and types, including nested types, but never members,
		/// statements or expressions. The same finish announcement as a full walk follows it.
		/// </summary>
		protected void VisitOnlyTypes() { 
			ShortPass = true;
			VisitNamespace(CodeNamespace.Root);
			ASTAnnouncer.AnnounceFinishPassVisited();
		}

		/// <summary>
		/// Visits child namespaces first, then the namespace's own types. For a namespace N holding
		/// sub-namespace M and type T, listeners see N start, all of M, T, then N end.
		/// </summary>
		protected void VisitNamespace(CodeNamespace cns) {
			// The root is a container only. It gets neither a start nor an end announcement, so
			// listeners see top-level namespaces as the outermost nodes.
			if(cns != CodeNamespace.Root)
				ASTAnnouncer.AnnounceCodeNamespaceVisited(cns);
			
			// Visiting inside Namespaces
			if(cns.Namespaces != null && cns.Namespaces.Count > 0) {
				// Namespaces is enumerated as a dictionary, and only its values are used. The
				// order in which sibling namespaces are visited is therefore whatever order that
				// dictionary's enumerator yields.
				IDictionaryEnumerator itr = cns.Namespaces.GetEnumerator();
				object o;
				while(itr.MoveNext()) {
					o = itr.Value;
					// Entries whose value is not a CodeNamespace are skipped, not rejected.
					if(o is CodeNamespace) {
						VisitNamespace((CodeNamespace)o);
					}
				}
			}
			//Visiting Types in Namespaces
			IEnumerator typeItr = cns.GetTypeEnumerator();
			// A null enumerator is treated as a namespace with no types.
			if(typeItr != null) {
				while(typeItr.MoveNext()) {
					CodeTypeDeclaration t = (CodeTypeDeclaration)typeItr.Current;
					// The type's Parent is set to its namespace just before the type is visited.
					// Listeners that read Parent during the type announcements therefore see the
					// correct namespace.
					t.Parent = cns;
					VisitType(t);
				}
			}
			
			// Mirrors the check at the start, so start and end announcements stay paired for every
			// non-root namespace.
			if(cns!=CodeNamespace.Root)
				ASTAnnouncer.AnnounceCodeNamespaceEndVisited(cns);
		}

		/// <summary>
		/// Announcements nest. For an aspect, listeners see aspect start, then type start, then
		/// members, then aspect end, then type end. A plain type gets only the type pair.
		/// </summary>
		protected void VisitType(CodeTypeDeclaration ctd) {
			if(ctd is CodeAspectDeclaration)
				ASTAnnouncer.AnnounceCodeAspectDeclarationVisited((CodeAspectDeclaration)ctd);
			ASTAnnouncer.AnnounceCodeTypeDeclarationVisited(ctd);
			
			// Nested type declarations are entered even in a short pass. This is what lets
			// VisitOnlyTypes reach types at any depth.
			foreach(CodeTypeMember codeTypeMember in ctd.Members) {
				if(codeTypeMember is CodeTypeDeclaration) {
					VisitType((CodeTypeDeclaration)codeTypeMember);
				}
				else if(!ShortPass) {
					// Do a deep Visit
					codeTypeMember.Parent = ctd;
					// Parent is set to the enclosing type only on this deep branch. A short pass
					// leaves member Parent links untouched.
					VisitTypeMembers(codeTypeMember);
				}
			}

			if(ctd is CodeAspectDeclaration)
				ASTAnnouncer.AnnounceCodeAspectDeclarationEndVisited((CodeAspectDeclaration)ctd);
			ASTAnnouncer.AnnounceCodeTypeDeclarationEndVisited(ctd);
		}

		/// <summary>
		/// The first matching type test wins. If one member class derives from another listed here,
		/// its check must stay above its base's check, or it will be routed to the base's visitor
		/// instead. Members matching no test are ignored without any announcement.
		/// </summary>
		protected void VisitTypeMembers(CodeTypeMember member) {
			if(member is CodeMemberField) {
				ASTAnnouncer.AnnounceCodeMemberFieldVisited((CodeMemberField)member);
			}
			else if(member is CodeEntryPointMethod) {
				VisitEntryPointMethod((CodeEntryPointMethod)member);
			}
			else if(member is CodeTypeConstructor) {
				VisitTypeConstructor((CodeTypeConstructor)member);
			}
			else if(member is CodeConstructor) {
				VisitConstructor((CodeConstructor)member);
			}
			else if(member is CodeDestructor) {
				VisitDestructor((CodeDestructor)member);
			}
			else if(member is CodeMemberBinding) {
				VisitMemberBinding((CodeMemberBinding)member);
			}
			else if(member is CodeMemberAdvice) {
				VisitMemberAdvice((CodeMemberAdvice)member);
			}
			else if(member is CodeMemberMethod) {
				VisitMethod((CodeMemberMethod)member);
			}
			else if(member is CodeMemberProperty) {
				VisitProperty((CodeMemberProperty)member);
			}
			else if(member is CodeMemberOperator) {
				VisitOperator((CodeMemberOperator)member);
			}
			else if(member is CodeMemberPointcut) {
				VisitMemberPointcut((CodeMemberPointcut)member);
			}
			else if(member is CodeMemberRole) {
				VisitMemberRole((CodeMemberRole)member);
			}
			else if(member is CodeMemberAction) {
				VisitMemberAction((CodeMemberAction)member);
			}
			else if(member is CodeMemberIntroduction) {
				VisitMemberIntroduction((CodeMemberIntroduction)member);
			}
		}

		/// <summary>
		/// Every method-like member is handled the same way: start announcement, body statements,
		/// end announcement. Statements is expected to be non-null, since its Parent is assigned
		/// before anything checks it.
		/// </summary>
		protected void VisitEntryPointMethod(CodeEntryPointMethod member) {
			ASTAnnouncer.AnnounceCodeEntryPointMethodVisited(member);
			// The statement collection's Parent is the member itself. Each statement's Parent is
			// then set to this collection in VisitStatements.
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeEntryPointMethodEndVisited(member);
		}

		/// <summary>
		/// Same pattern as VisitEntryPointMethod, for the type constructor's body.
		/// </summary>
		protected void VisitTypeConstructor(CodeTypeConstructor member) {
			ASTAnnouncer.AnnounceCodeTypeConstructorVisited(member);
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeTypeConstructorEndVisited(member);
		}

		/// <summary>
		/// Same pattern, for an instance constructor's body.
		/// </summary>
		protected void VisitConstructor(CodeConstructor member) {
			ASTAnnouncer.AnnounceCodeConstructorVisited(member);
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeConstructorEndVisited(member);
		}

		/// <summary>
		/// Same pattern, for a destructor's body.
		/// </summary>
		protected void VisitDestructor(CodeDestructor member) {
			ASTAnnouncer.AnnounceCodeDestructorVisited(member);
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeDestructorEndVisited(member);
		}

		/// <summary>
		/// Same pattern, for an ordinary method. Entry points and constructors are tested earlier
		/// in VisitTypeMembers, so they never arrive here.
		/// </summary>
		protected void VisitMethod(CodeMemberMethod member) {
			ASTAnnouncer.AnnounceCodeMemberMethodVisited(member);
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeMemberMethodEndVisited(member);
		}

		/// <summary>
		/// Only the start and end are announced. No accessor bodies are walked, so statements
		/// inside a property never reach statement or expression listeners.
		/// </summary>
		protected void VisitProperty(CodeMemberProperty member) {
			ASTAnnouncer.AnnounceCodeMemberPropertyVisited(member);
			
			ASTAnnouncer.AnnounceCodeMemberPropertyEndVisited(member);
		}

		/// <summary>
		/// Like properties, operators are announced as a pair without descending into any body.
		/// </summary>
		protected void VisitOperator(CodeMemberOperator member) {
			ASTAnnouncer.AnnounceCodeMemberOperatorVisited(member);
			ASTAnnouncer.AnnounceCodeMemberOperatorEndVisited(member);
		}

		/// <summary>
		/// The pointcut expression is walked before the advice body. Listeners therefore have seen
		/// every designator the advice applies to before any of its statements arrive.
		/// </summary>
		protected void VisitMemberAdvice(CodeMemberAdvice member) {
			ASTAnnouncer.AnnounceCodeMemberAdviceVisited(member);
			member.Pointcuts.Parent = member;
			VisitPointcutExpression(member.Pointcuts, member);
			member.Statements.Parent = member;
			VisitStatements(member.Statements);
			ASTAnnouncer.AnnounceCodeMemberAdviceEndVisited(member);
		}

		/// <summary>
		/// A binding carries a pointcut but no body, so only the pointcut tree is walked between
		/// the start and end announcements.
		/// </summary>
		protected void VisitMemberBinding(CodeMemberBinding member) {
			ASTAnnouncer.AnnounceCodeMemberBindingVisited(member);
			member.Pointcuts.Parent = member;
			VisitPointcutExpression(member.Pointcuts, member);
			ASTAnnouncer.AnnounceCodeMemberBindingEndVisited(member);
		}

		/// <summary>
		/// Only a start announcement is made for a named pointcut, followed by its expression tree.
		/// </summary>
		protected void VisitMemberPointcut(CodeMemberPointcut member) {
			ASTAnnouncer.AnnounceCodeMemberPointcutVisited(member);
			member.Pointcuts.Parent = member;
			VisitPointcutExpression(member.Pointcuts, member);
		}

		/// <summary>
		/// A role's own members are visited with the role as their Parent. They go through
		/// VisitTypeMembers, which has no branch for type declarations, so a type nested in a role
		/// is not visited.
		/// </summary>
		protected void VisitMemberRole(CodeMemberRole member) {
			ASTAnnouncer.AnnounceCodeMemberRoleVisited(member);
			foreach(CodeTypeMember codeTypeMember in member.Members) {
				codeTypeMember.Parent = member;
				VisitTypeMembers(codeTypeMember);
			}
		}

		/// <summary>
		/// Announced at start only, then its pointcut tree is walked as for advice and bindings.
		/// </summary>
		protected void VisitMemberAction(CodeMemberAction member) {
			ASTAnnouncer.AnnounceCodeMemberActionVisited(member);
			member.Pointcuts.Parent = member;
			VisitPointcutExpression(member.Pointcuts, member);
		}

		/// <summary>
		/// Announced without descending into any children.
		/// </summary>
		protected void VisitMemberIntroduction(CodeMemberIntroduction member) {
			ASTAnnouncer.AnnounceCodeMemberIntroductionVisited(member);
		}

		/// <summary>
		/// Each node is announced before its children, so listeners receive the tree in pre-order.
		/// A null expression is accepted and produces nothing, which lets optional pointcuts be
		/// passed straight in.
		/// </summary>
		protected void VisitPointcutExpression(CodePointcutExpression Expression, CodeTypeMember member) {
			if(Expression == null) 
				return;
			
			ASTAnnouncer.AnnounceCodePointcutExpressionVisited(Expression);
			
			// Pointcut type values that match no case below get only the start announcement made
			// above.
			switch(Expression.Type)
			{
				// A parenthesised group wraps one subexpression in Left. An empty group with a
				// null Left is accepted.
				case CodePointcutExpressionType.Paren :
					if(Expression.Left != null) {
						Expression.Left.Parent = Expression;
						VisitPointcutExpression(Expression.Left, member);
					}
					break;
				// A leaf node: its designator is in PCD and is required here, since its Parent is
				// set without a null check.
				case CodePointcutExpressionType.Single :
					Expression.PCD.Parent = Expression;
					VisitPointcutDesignator(Expression.PCD);
					break;
				// Negation wraps a single subexpression in Left, which is required here.
				case CodePointcutExpressionType.Not :
					Expression.Left.Parent = Expression;
					VisitPointcutExpression(Expression.Left, member);
					break;
				// Binary forms keep the left operand as a subexpression and the right operand as a
				// single designator. Example: an And node with Left a Single node for designator A
				// and PCD designator B announces And, then Single, then A, then B.
				case CodePointcutExpressionType.And :
				case CodePointcutExpressionType.AndBang :
				case CodePointcutExpressionType.Or :
				case CodePointcutExpressionType.OrBang :
					if(Expression.Left != null) {
						Expression.Left.Parent = Expression;
						VisitPointcutExpression(Expression.Left, member);
					}
					if(Expression.PCD != null) {
						Expression.PCD.Parent = Expression;
						VisitPointcutDesignator(Expression.PCD);
					}
					break;
			}
		}

		/// <summary>
		/// Designators are leaves. They are announced and nothing beneath them is walked.
		/// </summary>
		protected void VisitPointcutDesignator(CodePointcutDesignator PCD) {
			ASTAnnouncer.AnnounceCodePointcutDesignatorVisited(PCD);
			return;
		}

		/// <summary>
		/// Each statement's Parent is the collection, not the member or block that owns it. Code
		/// climbing Parent links must step through the collection to reach the owner.
		/// </summary>
		protected void VisitStatements(CodeStatementCollection c) {
			foreach(CodeStatement s in c)
			{
				s.Parent = c;
				VisitStatement(s);
			}
		}

		/// <summary>
		/// The generic statement announcement comes first, so it is made even for a statement kind
		/// that then throws below.
		/// </summary>
		protected void VisitStatement(CodeStatement s) {
			ASTAnnouncer.AnnounceCodeStatementVisited(s);
			// The first matching test wins. Declaration and embedded statements are checked before
			// the other kinds, so the order of these tests matters if statement classes share a
			// base.
			if(s is CodeDeclarationStatement) { 
				VisitDeclarationStatement((CodeDeclarationStatement)s);
			}			
			else if(s is CodeEmbeddedStatement) { 
				VisitEmbeddedStatement((CodeEmbeddedStatement)s);
			}			
			else if(s is CodeLabeledStatement) { 
				VisitLabeledStatement((CodeLabeledStatement)s);
			}			
			else if(s is CodeSnippetStatement) { 
				VisitSnippetStatement((CodeSnippetStatement)s);
			}			
			else if(s is CodeAssignStatement) { 
				VisitAssignStatement((CodeAssignStatement)s);
			}
			else if(s is CodeAttachEventStatement) { 
				VisitAttachEventStatement((CodeAttachEventStatement)s);
			}
			else if(s is CodeCommentStatement) { 
				VisitCommentStatement((CodeCommentStatement)s);
			}
			else if(s is CodeConditionStatement) { 
				VisitConditionStatement((CodeConditionStatement)s);
			}
			else if(s is CodeExpressionStatement) { 
				VisitExpressionStatement((CodeExpressionStatement)s);
			}
			else if(s is CodeIterationStatement) { 
				VisitIterationStatement((CodeIterationStatement)s);
			}
			else if(s is CodeMethodReturnStatement) { 
				VisitMethodReturnStatement((CodeMethodReturnStatement)s);
			}
			else if(s is CodeRemoveEventStatement) { 
				VisitRemoveEventStatement((CodeRemoveEventStatement)s);
			}
			else if(s is CodeThrowExceptionStatement) { 
				VisitThrowExceptionStatement((CodeThrowExceptionStatement)s);
			}
			else if(s is CodeVariableDeclarationStatement) { 
				VisitVariableDeclarationStatement((CodeVariableDeclarationStatement)s);
			}
			else { 
				// Any statement kind not listed here aborts the walk. Adding a new statement class
				// requires a new branch, or every tree containing it will fail.
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}
		}

		/// <summary>
		/// A block with a null Block is allowed and still gets both announcements, just with
		/// nothing between them.
		/// </summary>
		protected void VisitBlockStatement(CodeBlockStatement s) {
			ASTAnnouncer.AnnounceCodeBlockStatementVisited(s);
			if(s.Block != null) {
				s.Block.Parent = s;
				VisitStatements(s.Block);
			}
			ASTAnnouncer.AnnounceCodeBlockStatementEndVisited(s);
		}

		protected void VisitEmptyStatement(CodeEmptyStatement s) {
			ASTAnnouncer.AnnounceCodeEmptyStatementVisited(s);
		}

		protected void VisitExpressionsStatement(CodeExpressionsStatement s) {
			ASTAnnouncer.AnnounceCodeExpressionsStatementVisited(s);
			if(s.Expression != null) 
			{
				VisitExpression(s.Expression);
			}
		}

		/// <summary>
		/// The condition is visited first, then the true branch, then the optional false branch. A
		/// null condition passes through, because VisitExpression ignores null.
		/// </summary>
		protected void VisitIfStatement(CodeIfStatement s) {
			ASTAnnouncer.AnnounceCodeIfStatementVisited(s);
			VisitExpression(s.Condition);
			
			if(s.TrueStatements != null) {
				s.TrueStatements.Parent = s;
				VisitEmbeddedStatement(s.TrueStatements);
			}
			else {
				// An if with no true branch is treated as malformed and stops the walk.
				throw new ArgumentException("Element s.TrueStatements is null");
			}
			
			if(s.FalseStatements != null) {
				s.FalseStatements.Parent = s;
				VisitEmbeddedStatement(s.FalseStatements);
			}
			ASTAnnouncer.AnnounceCodeIfStatementEndVisited(s);
		}

		/// <summary>
		/// Each section is announced, its label expressions visited, then its statements. Labels
		/// with a null Expression are skipped. No end announcement is made for the switch.
		/// </summary>
		protected void VisitSwitchStatement(CodeSwitchStatement s) {
			ASTAnnouncer.AnnounceCodeSwitchStatementVisited(s);
			VisitExpression(s.Condition);
			foreach(CodeSwitchSection switchSection in s.Block) {
				switchSection.Parent = s;
				ASTAnnouncer.AnnounceCodeSwitchSectionVisited(switchSection);
				foreach(CodeSwitchLabel switchLabel in switchSection.Labels) {
					if(switchLabel.Expression != null)
						VisitExpression(switchLabel.Expression);
				}
				switchSection.StatementCollection.Parent = switchSection;
				VisitStatements(switchSection.StatementCollection);
			}
		}

		/// <summary>
		/// Routes selection statements to if or switch handling. Any other subclass of the
		/// selection statement is rejected.
		/// </summary>
		protected void VisitSelectionStatement(CodeSelectionStatement s) {
			if(s is CodeIfStatement) {
				VisitIfStatement((CodeIfStatement)s);
			}
			else if(s is CodeSwitchStatement) {
				VisitSwitchStatement((CodeSwitchStatement)s);
			}
			else { 
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}
		}

		/// <summary>
		/// The test is visited before the body, matching source order. A missing body is an error.
		/// </summary>
		protected void VisitWhileStatement(CodeWhileStatement s) {
			ASTAnnouncer.AnnounceCodeWhileStatementVisited(s);
			VisitExpression(s.TestExpression);
			if(s.Statement != null) {
				s.Statement.Parent = s;
				VisitEmbeddedStatement(s.Statement);
			}
			else {
				throw new ArgumentException("Element s.Statement is null");
			}
		}

		/// <summary>
		/// The body is visited before the test, so the walk follows source order for do-while
		/// rather than the order of the while statement.
		/// </summary>
		protected void VisitDoWhileStatement(CodeDoWhileStatement s) {
			ASTAnnouncer.AnnounceCodeDoWhileStatementVisited(s);
			if(s.Statement != null) { 
				s.Statement.Parent = s;
				VisitEmbeddedStatement(s.Statement);
			}
			else {
				throw new ArgumentException("Element s.Statement is null");
			}
			VisitExpression(s.TestExpression);
		}

		/// <summary>
		/// Order of traversal: initializer expressions, initializer declaration, condition,
		/// iterators, then body. The iterators are walked before the body even though they run
		/// after it. Only the body is mandatory.
		/// </summary>
		protected void VisitForStatement(CodeForStatement s) {
			ASTAnnouncer.AnnounceCodeForStatementVisited(s);
			
			if(s.ForInitializers != null) {
				foreach(CodeExpression exp in s.ForInitializers) {
					VisitExpression(exp);
				}
			}

			// The declaration form of the initializer goes through
			// VisitLocalVariableDeclarationStatement, which visits only its LocalType.
			if(s.ForInitializersB != null) {
				VisitLocalVariableDeclarationStatement(s.ForInitializersB);
			}

			if(s.Condition != null) {
				VisitExpression(s.Condition);
			}

			if(s.ForIterators != null) {
				foreach(CodeExpression it in s.ForIterators) {
					VisitExpression(it);
				}
			}

			if(s.Statements != null) {
				s.Statements.Parent = s;
				VisitEmbeddedStatement(s.Statements);
			}
			else {
				throw new ArgumentException("Element s.Statements is null");
			}
		}

		/// <summary>
		/// Unlike for and while, a foreach with a null body is accepted and simply stops after the
		/// collection expression.
		/// </summary>
		protected void VisitForEachStatement(CodeForEachStatement s) {
			ASTAnnouncer.AnnounceCodeForEachStatementVisited(s);
			VisitExpression(s.Expression);
			if(s.Statements != null) { 
				s.Statements.Parent = s;
				VisitEmbeddedStatement(s.Statements);
			}
		}

		/// <summary>
		/// Routes the four loop kinds. Any other subclass of the iterations statement throws.
		/// </summary>
		protected void VisitIterationsStatement(CodeIterationsStatement s) {
			if(s is CodeWhileStatement) { 
				VisitWhileStatement((CodeWhileStatement)s);
			}
			else if(s is CodeDoWhileStatement) { 
				VisitDoWhileStatement((CodeDoWhileStatement)s);
			}
			else if(s is CodeForStatement) { 
				VisitForStatement((CodeForStatement)s);
			}
			else if(s is CodeForEachStatement) { 
				VisitForEachStatement((CodeForEachStatement)s);
			}		
			else {
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}
		}

		protected void VisitBreakStatement(CodeBreakStatement s) {
			ASTAnnouncer.AnnounceCodeBreakStatementVisited(s);		
		}

		protected void VisitContinueStatement(CodeContinueStatement s) {
			ASTAnnouncer.AnnounceCodeContinueStatementVisited(s);		
		}

		/// <summary>
		/// Only a goto whose target is an expression has a child to walk. A goto to a named label
		/// is just announced.
		/// </summary>
		protected void VisitGotoStatement(CodeGotoStatement s) {
			ASTAnnouncer.AnnounceCodeGotoStatementVisited(s);		
			
			if(s.Type == CodeGotoStatementType.Identifier) {
			}
			else if(s.Type == CodeGotoStatementType.Expression) {
				VisitExpression(s.Expression);
			}
		}

		/// <summary>
		/// A return with no value is allowed.
		/// </summary>
		protected void VisitReturnStatement(CodeReturnStatement s) {
			ASTAnnouncer.AnnounceCodeReturnStatementVisited(s);		
			if(s.Expression != null) {
				VisitExpression(s.Expression);
			}
		}

		/// <summary>
		/// The thrown expression is optional, so a bare throw is accepted.
		/// </summary>
		protected void VisitThrowStatement(CodeThrowStatement s) {
			ASTAnnouncer.AnnounceCodeThrowStatementVisited(s);		
			if(s.Expression != null) {
				VisitExpression(s.Expression);
			}
		}

		/// <summary>
		/// Routes jump statements to their handlers. Unknown jump kinds abort the walk.
		/// </summary>
		protected void VisitJumpStatement(CodeJumpStatement s) {
			if(s is CodeBreakStatement) { 
				VisitBreakStatement((CodeBreakStatement)s);
			}			
			else if(s is CodeContinueStatement) { 
				VisitContinueStatement((CodeContinueStatement)s);
			}			
			else if(s is CodeGotoStatement) { 
				VisitGotoStatement((CodeGotoStatement)s);
			}			
			else if(s is CodeReturnStatement) { 
				VisitReturnStatement((CodeReturnStatement)s);
			}			
			else if(s is CodeThrowStatement) { 
				VisitThrowStatement((CodeThrowStatement)s);
			}			
			else { 
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}
		}

		/// <summary>
		/// The try block is required and is visited first. Catch clauses are visited next, then the
		/// finally block, in source order.
		/// </summary>
		protected void VisitTryStatement(CodeTryStatement s) {
			ASTAnnouncer.AnnounceCodeTryStatementVisited(s);		
			if(s.Block != null) { 
				s.Block.Parent = s;
				VisitBlockStatement(s.Block);
			}
			else {
				throw new ArgumentException("Element s.Block is null.");
			}

			// Catch clauses are walked only when the statement's Type says they exist. With
			// FinallyOnly, any clauses present in the collection are not visited.
			if(s.Type == CodeTryStatementType.Full || 
				s.Type == CodeTryStatementType.CatchOnly) {
				foreach(CatchClause catchClause in s.CatchClauseCollection) {
					catchClause.Parent = s;
					ASTAnnouncer.AnnounceCodeCatchClauseVisited(catchClause);		
					if(catchClause.Args.Type != null && catchClause.Args.Identifier != null) {
					}
					if(catchClause.Block != null) {
						catchClause.Block.Parent = catchClause;
						VisitBlockStatement(catchClause.Block);
					}
					else {
						throw new ArgumentException("Catch Block is null in one of the catch clauses");
					}
				}
			}
			
			// The finally block is required whenever Type is Full or FinallyOnly, and it is not
			// visited for CatchOnly.
			if(s.Type == CodeTryStatementType.Full || 
				s.Type == CodeTryStatementType.FinallyOnly) {
				if(s.FinallyBlock != null) {
					s.FinallyBlock.Parent = s;
					VisitBlockStatement(s.FinallyBlock);
				}
				else {
					throw new ArgumentException("Finally Block is null");
				}
			}
		}

		/// <summary>
		/// Checked and unchecked blocks are handled alike: announce, then the required block.
		/// </summary>
		protected void VisitCheckedStatement(CodeCheckedStatement s) {
			ASTAnnouncer.AnnounceCodeCheckedStatementVisited(s);		
			if(s.Block != null) { 
				s.Block.Parent = s;
				VisitBlockStatement(s.Block);
			}
			else {
				throw new ArgumentException("Element s.Block is null.");
			}
		}

		protected void VisitUnCheckedStatement(CodeUnCheckedStatement s) {
			ASTAnnouncer.AnnounceCodeUnCheckedStatementVisited(s);		
			if(s.Block != null) { 
				s.Block.Parent = s;
				VisitBlockStatement(s.Block);
			}
			else {
				throw new ArgumentException("Element s.Block is null.");
			}
		}

		/// <summary>
		/// No announcement is made for a lock. The locked expression is visited, then the body,
		/// which is assumed non-null.
		/// </summary>
		protected void VisitLockStatement(CodeLockStatement s) {
			VisitExpression(s.Expression);
			s.Statement.Parent = s;
			VisitEmbeddedStatement(s.Statement);
		}

		/// <summary>
		/// A using statement has either a variable declaration or an expression. The declaration
		/// takes precedence if both are set. No announcement is made for it.
		/// </summary>
		protected void VisitUsingStatement(CodeUsingStatement s) {
			if(s.VariableDeclaration != null)
				VisitLocalVariableDeclarationStatement(s.VariableDeclaration);
			else
				VisitExpression(s.Expression);

			s.Statement.Parent = s;
			VisitEmbeddedStatement(s.Statement);
		}

		/// <summary>
		/// Unlike checked blocks, an unsafe block is walked without any announcement of its own.
		/// </summary>
		protected void VisitUnsafeStatement(CodeUnsafeStatement s) {
			if(s.Block != null) { 
				s.Block.Parent = s;
				VisitBlockStatement(s.Block);
			}
			else {
				throw new ArgumentException("Element s.Block is null.");
			}
		}

		/// <summary>
		/// Fixed statements are always rejected, so any tree containing one cannot be walked.
		/// </summary>
		protected void VisitFixedStatement(CodeFixedStatement s) {
			throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
		}

		/// <summary>
		/// The type is visited first, then the declarator expression.
		/// </summary>
		protected void VisitLocalConstantDeclarationStatement(CodeLocalConstantDeclarationStatement s) {
			VisitExpression(s.LocalType);
			VisitExpression(s.Declaration);
		}

		/// <summary>
		/// Only the declared type is walked. The declarators of a local variable declaration are
		/// not visited here.
		/// </summary>
		protected void VisitLocalVariableDeclarationStatement(CodeLocalVariableDeclarationStatement s) {
			VisitExpression(s.LocalType);
		}

		/// <summary>
		/// Only constant and variable declarations are recognised. Other declaration kinds throw.
		/// </summary>
		protected void VisitDeclarationStatement(CodeDeclarationStatement s) {
			if(s is CodeLocalConstantDeclarationStatement) { 
				VisitLocalConstantDeclarationStatement((CodeLocalConstantDeclarationStatement)s);
			}			
			else if(s is CodeLocalVariableDeclarationStatement) { 
				VisitLocalVariableDeclarationStatement((CodeLocalVariableDeclarationStatement)s);
			}			
			else {
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}		
		}

		/// <summary>
		/// A null embedded statement is accepted and produces no announcement. This is why if,
		/// while and for can pass optional parts here.
		/// </summary>
		protected void VisitEmbeddedStatement(CodeEmbeddedStatement s) {
			if(s == null) return;
			// The generic embedded-statement announcement precedes the specific one. For a block,
			// listeners see the embedded announcement, then the block start, then the block's
			// statements.
			ASTAnnouncer.AnnounceCodeEmbeddedStatementVisited(s);
			
			if(s is CodeBlockStatement) { 
				VisitBlockStatement((CodeBlockStatement)s);
			}			
			else if(s is CodeEmptyStatement) { 
				VisitEmptyStatement((CodeEmptyStatement)s);
			}			
			else if(s is CodeExpressionsStatement) { 
				VisitExpressionsStatement((CodeExpressionsStatement)s);
			}			
			else if(s is CodeSelectionStatement) { 
				VisitSelectionStatement((CodeSelectionStatement)s);
			}			
			else if(s is CodeIterationsStatement) { 
				VisitIterationsStatement((CodeIterationsStatement)s);
			}			
			else if(s is CodeJumpStatement) { 
				VisitJumpStatement((CodeJumpStatement)s);
			}			
			else if(s is CodeTryStatement) { 
				VisitTryStatement((CodeTryStatement)s);
			}			
			else if(s is CodeCheckedStatement) { 
				VisitCheckedStatement((CodeCheckedStatement)s);
			}			
			else if(s is CodeUnCheckedStatement) { 
				VisitUnCheckedStatement((CodeUnCheckedStatement)s);
			}			
			else if(s is CodeLockStatement) { 
				VisitLockStatement((CodeLockStatement)s);
			}			
			else if(s is CodeUsingStatement) { 
				VisitUsingStatement((CodeUsingStatement)s);
			}			
			else if(s is CodeUnsafeStatement) { 
				VisitUnsafeStatement((CodeUnsafeStatement)s);
			}			
			else if(s is CodeFixedStatement) { 
				VisitFixedStatement((CodeFixedStatement)s);
			}			
			else {
				throw new ArgumentException("ElementType " + s.ToString() + " is not supported");
			}
		}

		/// <summary>
		/// Snippet statements are opaque text, so nothing beneath them is walked. Subclasses can
		/// override this to handle them.
		/// </summary>
		protected virtual void VisitSnippetStatement(CodeSnippetStatement s) {
			return;
		}

		/// <summary>
		/// Delegates to VisitComment, which does nothing, so comments produce no announcement
		/// beyond the generic statement one.
		/// </summary>
		protected virtual void VisitCommentStatement(CodeCommentStatement statement) {
			VisitComment(statement.Comment);
		}

		/// <summary>
		/// The labeled inner statement goes back through VisitStatement, so it gets its own generic
		/// announcement and dispatch. The inner statement must not be null.
		/// </summary>
		protected virtual void VisitLabeledStatement(CodeLabeledStatement statement)
		{
			statement.Statement.Parent = statement;
			VisitStatement(statement.Statement);
		}

		protected virtual void VisitAssignStatement(CodeAssignStatement statement)
		{
			VisitExpression(statement.Left);
			VisitExpression(statement.Right);
		}

		protected virtual void VisitAttachEventStatement(CodeAttachEventStatement statement)
		{
			VisitExpression(statement.Event);
			VisitExpression(statement.Listener);
		}

		/// <summary>
		/// Empty by default: the condition and branches of this statement kind are not walked
		/// unless a subclass overrides this.
		/// </summary>
		protected virtual void VisitConditionStatement(CodeConditionStatement statement)
		{
		}

		/// <summary>
		/// The expression is optional here, although VisitExpression would also accept null.
		/// </summary>
		protected virtual void VisitExpressionStatement(CodeExpressionStatement statement)
		{
			if(statement.Expression != null)
				VisitExpression(statement.Expression);
		}

		/// <summary>
		/// The init and increment statements and the body are all required, because their Parent is
		/// set before any check. The test expression may be null.
		/// </summary>
		protected virtual void VisitIterationStatement(CodeIterationStatement statement)
		{
			statement.InitStatement.Parent = statement;
			VisitStatement(statement.InitStatement);
			VisitExpression(statement.TestExpression);
			statement.IncrementStatement.Parent = statement;
			VisitStatement(statement.IncrementStatement);
			statement.Statements.Parent = statement;
			VisitStatements(statement.Statements);
		}

		/// <summary>
		/// A null return value passes through, since VisitExpression returns at once on null.
		/// </summary>
		protected virtual void VisitMethodReturnStatement(CodeMethodReturnStatement statement)
		{
			VisitExpression(statement.Expression);
		}

		protected virtual void VisitRemoveEventStatement(CodeRemoveEventStatement statement)
		{
			VisitExpression(statement.Event);
			VisitExpression(statement.Listener);
		}

		/// <summary>
		/// Only the initializer is walked. A declaration without one produces nothing below the
		/// generic statement announcement.
		/// </summary>
		protected virtual void VisitVariableDeclarationStatement(CodeVariableDeclarationStatement statement)
		{
			CodeExpression init = statement.InitExpression;
			if(init != null)
				VisitExpression(init);
		}
		
		protected virtual void VisitThrowExceptionStatement(CodeThrowExceptionStatement statement)
		{
			VisitExpression(statement.ToThrow);
		}

		/// <summary>
		/// Virtual so a pass can intercept every expression. The type-specific visitors call this
		/// for their children, but some call VisitArrayInitializerExpression or
		/// VisitMethodReferenceExpression directly, and those calls bypass an override. Expression
		/// kinds with no branch are ignored silently, unlike statements, which throw.
		/// </summary>
		protected virtual void VisitExpression(CodeExpression e) {
			if(e==null) return;

			if(e is CodeRelationalExpression) {
				VisitRelationalExpression((CodeRelationalExpression)e);
			}
			else if(e is CodeInterrExpression) {
				VisitInterrExpression((CodeInterrExpression)e);
			}
			else if(e is CodeLocalVariableTypeExpression) {
				VisitLocalVariableTypeExpression((CodeLocalVariableTypeExpression)e);
			}
			else if(e is CodeExpressionCastExpression) {
				VisitExpressionCastExpression((CodeExpressionCastExpression)e);
			}
			else if(e is CodeInvocationExpression) {
				VisitInvocationExpression((CodeInvocationExpression)e);
			}
			else if(e is CodeParenthesizedExpression) {
				VisitParenthesizedExpression((CodeParenthesizedExpression)e);
			}
			else if(e is CodeVariableDeclaratorExpression) {
				VisitVariableDeclaratorExpression((CodeVariableDeclaratorExpression)e);
			}
			else if(e is CodeVariableInitializerExpression) {
				VisitVariableInitializerExpression((CodeVariableInitializerExpression)e);
			}
			else if(e is CodeArrayInitializerExpression) {
				VisitArrayInitializerExpression((CodeArrayInitializerExpression)e);
			}
			else if(e is CodeArrayCreationExpression) {
				VisitArrayCreationExpression((CodeArrayCreationExpression)e);
			}
			else if(e is CodeInitExpression) {
				VisitInitExpression((CodeInitExpression)e);
			}
			else if(e is CodeConstantDeclaratorExpression) {
				VisitConstantDeclaratorExpression((CodeConstantDeclaratorExpression)e);
			}
			else if(e is CodeArgumentReferenceExpression) {
				VisitArgumentReferenceExpression((CodeArgumentReferenceExpression)e);
			}
			else if(e is CodeArrayCreateExpression) {
				VisitArrayCreateExpression((CodeArrayCreateExpression)e);
			}
			else if(e is CodeArrayIndexerExpression) {
				VisitArrayIndexerExpression((CodeArrayIndexerExpression)e);
			}
			else if(e is CodeBaseReferenceExpression) {
				VisitBaseReferenceExpression((CodeBaseReferenceExpression)e);
			}
			else if(e is CodeBinaryOperatorExpression) {
				VisitBinaryOperatorExpression((CodeBinaryOperatorExpression)e);
			}
			else if(e is CodeCastExpression) {
				VisitCastExpression((CodeCastExpression)e);
			}
			else if(e is CodeDelegateCreateExpression) {
				VisitDelegateCreateExpression((CodeDelegateCreateExpression)e);
			}
			else if(e is CodeDelegateInvokeExpression) {
				VisitDelegateInvokeExpression((CodeDelegateInvokeExpression)e);
			}
			else if(e is CodeDirectionExpression) {
				VisitDirectionExpression((CodeDirectionExpression)e);
			}
			else if(e is CodeEventReferenceExpression) {
				VisitEventReferenceExpression((CodeEventReferenceExpression)e);
			}
			else if(e is CodeFieldReferenceExpression) {
				VisitFieldReferenceExpression((CodeFieldReferenceExpression)e);
			}
			else if(e is CodeIndexerExpression) {
				VisitIndexerExpression((CodeIndexerExpression)e);
			}
			else if(e is CodeMethodInvokeExpression) {
				VisitMethodInvokeExpression((CodeMethodInvokeExpression)e);
			}
			else if(e is CodeMethodReferenceExpression) {
				VisitMethodReferenceExpression((CodeMethodReferenceExpression)e);
			}
			else if(e is CodeObjectCreateExpression) {
				VisitObjectCreateExpression((CodeObjectCreateExpression)e);
			}
			else if(e is CodeParameterDeclarationExpression) {
				VisitParameterDeclarationExpression((CodeParameterDeclarationExpression)e);
			}
			else if(e is CodePrimitiveExpression) {
				VisitPrimitiveExpression((CodePrimitiveExpression)e);
			}
			else if(e is CodePropertyReferenceExpression) {
				VisitPropertyReferenceExpression((CodePropertyReferenceExpression)e);
			}
			else if(e is CodePropertySetValueReferenceExpression) {
				VisitPropertySetValueReferenceExpression((CodePropertySetValueReferenceExpression)e);
			}
			else if(e is CodeSnippetExpression) {
				VisitSnippetExpression((CodeSnippetExpression)e);
			}
			else if(e is CodeThisReferenceExpression) {
				VisitThisReferenceExpression((CodeThisReferenceExpression)e);
			}
			else if(e is CodeTypeOfExpression) {
				VisitTypeOfExpression((CodeTypeOfExpression)e);
			}
			else if(e is CodeTypeReferenceExpression) {
				VisitTypeReferenceExpression((CodeTypeReferenceExpression)e);
			}
			else if(e is CodeVariableReferenceExpression) {
				VisitVariableReferenceExpression((CodeVariableReferenceExpression)e);
			}
			else if(e is CodeIdentifierExpression) {
				VisitIdentifierExpression((CodeIdentifierExpression)e);
			}
			else if(e is CodeCheckedExpression) {
				VisitCheckedExpression((CodeCheckedExpression)e);
			}
			else if(e is CodeUnCheckedExpression) {
				VisitUnCheckedExpression((CodeUnCheckedExpression)e);
			}
			else if(e is CodeShiftExpression) {
				VisitShiftExpression((CodeShiftExpression)e);
			}
			else if(e is CodeSizeOfExpression) {
				VisitSizeOfExpression((CodeSizeOfExpression)e);
			}
			else if(e is CodePointerMemberAccessExpression) {
				VisitPointerMemberAccessExpression((CodePointerMemberAccessExpression)e);
			}
			else if(e is CodeUnaryOperatorExpression) {
				VisitUnaryOperatorExpression((CodeUnaryOperatorExpression)e);
			}
		}

		/// <summary>
		/// The target object is optional, for example when no instance is named.
		/// </summary>
		protected void VisitDelegateCreateExpression(CodeDelegateCreateExpression expression) {
			ASTAnnouncer.AnnounceCodeDelegateCreateExpressionVisited(expression);		
			CodeExpression target = expression.TargetObject;
			if(target != null) {
				target.Parent = expression;
				VisitExpression(target);
			}
		}
		/// <summary>
		/// The inner expression is required for checked and unchecked expressions. Its Parent is
		/// set before any null check.
		/// </summary>
		protected void VisitCheckedExpression(CodeCheckedExpression e) {
			ASTAnnouncer.AnnounceCodeCheckedExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		protected void VisitPointerMemberAccessExpression(CodePointerMemberAccessExpression e) {
			ASTAnnouncer.AnnounceCodePointerMemberAccessExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		/// <summary>
		/// Virtual, so a pass can inspect parameter declarations. Nothing beneath them is walked.
		/// </summary>
		protected virtual void VisitParameterDeclarationExpression(CodeParameterDeclarationExpression e) {
			ASTAnnouncer.AnnounceCodeParameterDeclarationExpressionVisited(e);		
		}
		protected void VisitPrimitiveExpression(CodePrimitiveExpression e) {
			ASTAnnouncer.AnnounceCodePrimitiveExpressionVisited(e);		
		}
		/// <summary>
		/// Both operands are required. The left is walked before the right, matching source order.
		/// </summary>
		protected void VisitShiftExpression(CodeShiftExpression e) {
			ASTAnnouncer.AnnounceCodeShiftExpressionVisited(e);		
			e.Left.Parent = e;
			VisitExpression(e.Left);
			e.Right.Parent = e;
			VisitExpression(e.Right);
		}
		protected void VisitSizeOfExpression(CodeSizeOfExpression e) {
			ASTAnnouncer.AnnounceCodeSizeOfExpressionVisited(e);		
		}
		/// <summary>
		/// Virtual leaf, so passes resolving type names can hook here without overriding the whole
		/// dispatch.
		/// </summary>
		protected virtual void VisitTypeReferenceExpression(CodeTypeReferenceExpression e) {
			ASTAnnouncer.AnnounceCodeTypeReferenceExpressionVisited(e);		
		}
		protected void VisitTypeOfExpression(CodeTypeOfExpression e) {
			ASTAnnouncer.AnnounceCodeTypeOfExpressionVisited(e);		
		}
		protected void VisitUnaryOperatorExpression(CodeUnaryOperatorExpression e) {
			ASTAnnouncer.AnnounceCodeUnaryOperatorExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		
		protected void VisitUnCheckedExpression(CodeUnCheckedExpression e) {
			ASTAnnouncer.AnnounceCodeUnCheckedExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		/// <summary>
		/// Constant declarators, variable declarators and init expressions all require a non-null
		/// inner expression.
		/// </summary>
		protected void VisitConstantDeclaratorExpression(CodeConstantDeclaratorExpression e) {
			ASTAnnouncer.AnnounceCodeConstantDeclaratorExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		protected void VisitVariableDeclaratorExpression(CodeVariableDeclaratorExpression e) {
			ASTAnnouncer.AnnounceCodeVariableDeclaratorExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
		protected void VisitInitExpression(CodeInitExpression e) {
			ASTAnnouncer.AnnounceCodeInitExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}

		/// <summary>
		/// The collection's Parent is the initializer, and each element's Parent is the collection,
		/// as set in VisitExpressions.
		/// </summary>
		protected void VisitArrayInitializerExpression(CodeArrayInitializerExpression e) {
			ASTAnnouncer.AnnounceCodeArrayInitializerExpressionVisited(e);		
			e.ExpressionCollection.Parent = e;
			VisitExpressions(e.ExpressionCollection);
		}

		/// <summary>
		/// Each element's Parent is set to the collection before it is visited.
		/// </summary>
		protected void VisitExpressions(CodeExpressionCollection c) {
			foreach(CodeExpression e in c) {
				e.Parent = c;
				VisitExpression(e);
			}
		}

		/// <summary>
		/// In Expressions mode, the size expressions are walked before the optional initializer. In
		/// Rank mode, only the initializer is walked. Any other mode is announced with no children
		/// walked.
		/// </summary>
		protected void VisitArrayCreationExpression(CodeArrayCreationExpression e) {
			ASTAnnouncer.AnnounceCodeArrayCreationExpressionVisited(e);		
			if(e.ArrayType == CodeArrayCreationExpressionType.Expressions) {
				e.ExpressionList.Parent = e;
				VisitExpressions(e.ExpressionList);
				if(e.Initializer != null) {
					e.Initializer.Parent = e;
					VisitArrayInitializerExpression(e.Initializer);
				}
			}
			else if(e.ArrayType == CodeArrayCreationExpressionType.Rank) {
				if(e.Initializer != null) {
					e.Initializer.Parent = e;
					VisitArrayInitializerExpression(e.Initializer);
				}
			}
		}

		/// <summary>
		/// When the type marks an array initializer, the expression is cast and walked directly. A
		/// mismatched expression then throws InvalidCastException, and this path bypasses any
		/// VisitExpression override.
		/// </summary>
		protected void VisitVariableInitializerExpression(CodeVariableInitializerExpression e) {
			ASTAnnouncer.AnnounceCodeVariableInitializerExpressionVisited(e);		

			e.Expression.Parent = e;
			if(e.type == CodeVariableInitializerExpressionType.ArrayInitializerExpression)
				VisitArrayInitializerExpression((CodeArrayInitializerExpression)e.Expression);
			else
				VisitExpression(e.Expression);
		}


		protected void VisitIdentifierExpression(CodeIdentifierExpression e) {
			ASTAnnouncer.AnnounceCodeIdentifierExpressionVisited(e);		
		}

		protected void VisitParenthesizedExpression(CodeParenthesizedExpression e) {
			ASTAnnouncer.AnnounceCodeParenthesizedExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}

		/// <summary>
		/// The invoked expression is required. The argument list is optional.
		/// </summary>
		protected void VisitInvocationExpression(CodeInvocationExpression e) {
			ASTAnnouncer.AnnounceCodeInvocationExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
			if(e.ArgList != null) {
				e.ArgList.Parent = e;
				VisitExpressions(e.ArgList);
			}
		}

		/// <summary>
		/// Virtual, so a pass can, for example, check operand types. Both operands are required and
		/// are walked left before right.
		/// </summary>
		protected virtual void VisitBinaryOperatorExpression(CodeBinaryOperatorExpression e) {
			ASTAnnouncer.AnnounceCodeBinaryOperatorExpressionVisited(e);		
			e.Left.Parent = e;
			VisitExpression(e.Left);
			e.Right.Parent = e;
			VisitExpression(e.Right);
		}

		protected virtual void VisitLocalVariableTypeExpression(CodeLocalVariableTypeExpression e) {
			ASTAnnouncer.AnnounceCodeLocalVariableTypeExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}

		/// <summary>
		/// The target type is walked before the operand, and both must be present.
		/// </summary>
		protected virtual void VisitExpressionCastExpression(CodeExpressionCastExpression e) {
			ASTAnnouncer.AnnounceCodeExpressionCastExpressionVisited(e);		
			e.TargetType.Parent = e;
			VisitExpression(e.TargetType);
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}
	
		protected void VisitDirectionExpression(CodeDirectionExpression e) {
			ASTAnnouncer.AnnounceCodeDirectionExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
		}

		/// <summary>
		/// Condition, true branch and false branch are all required and are walked in that order.
		/// </summary>
		protected virtual void VisitInterrExpression(CodeInterrExpression e) {
			ASTAnnouncer.AnnounceCodeInterrExpressionVisited(e);		
			e.Condition.Parent = e;
			VisitExpression(e.Condition);
			e.True.Parent = e;
			VisitExpression(e.True);
			e.False.Parent = e;
			VisitExpression(e.False);
		}

		/// <summary>
		/// The left expression is always walked. The right side is walked only for GE, LE, GT and
		/// LT. For example, a &gt;= b walks a then b, while any other RelType walks only a.
		/// </summary>
		protected virtual void VisitRelationalExpression(CodeRelationalExpression e) {
			ASTAnnouncer.AnnounceCodeRelationalExpressionVisited(e);		
			e.Expression.Parent = e;
			VisitExpression(e.Expression);
			
			if(e.RelType == CodeRelationalExpressionType.GE) {
				e.RightExpression.Parent = e;
				VisitExpression(e.RightExpression);
			}
			else if(e.RelType == CodeRelationalExpressionType.LE) {
				e.RightExpression.Parent = e;
				VisitExpression(e.RightExpression);
			}
			else if(e.RelType == CodeRelationalExpressionType.GT) {
				e.RightExpression.Parent = e;
				VisitExpression(e.RightExpression);
			}
			else if(e.RelType == CodeRelationalExpressionType.LT) {
				e.RightExpression.Parent = e;
				VisitExpression(e.RightExpression);
			}
		}
		
		/// <summary>
		/// Initializers take precedence. The size expression is walked only when the initializer
		/// collection is empty, which must be non-null because Count is read directly.
		/// </summary>
		protected void VisitArrayCreateExpression(CodeArrayCreateExpression expression) {
			ASTAnnouncer.AnnounceCodeArrayCreateExpressionVisited(expression);		
			CodeExpressionCollection init = expression.Initializers;
			if(init.Count > 0) {
				init.Parent = expression;
				VisitExpressions(init);
			}
			else {
				CodeExpression sizeExpression = expression.SizeExpression;
				if(sizeExpression != null) {
					sizeExpression.Parent = expression;
					VisitExpression(sizeExpression);
				}
			}
		}

		protected void VisitBaseReferenceExpression(CodeBaseReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeBaseReferenceExpressionVisited(expression);		
		}
		
		protected void VisitCastExpression(CodeCastExpression expression) {
			ASTAnnouncer.AnnounceCodeCastExpressionVisited(expression);		
			expression.Expression.Parent = expression;
			VisitExpression(expression.Expression);
		}

		protected void VisitFieldReferenceExpression(CodeFieldReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeFieldReferenceExpressionVisited(expression);		
			CodeExpression target = expression.TargetObject;
			if(target!=null) { 
				target.Parent = expression;
				VisitExpression(target);
			}
		}
		
		protected void VisitArgumentReferenceExpression(CodeArgumentReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeArgumentReferenceExpressionVisited(expression);		
		}
		
		protected void VisitVariableReferenceExpression(CodeVariableReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeVariableReferenceExpressionVisited(expression);		
		}
	
		/// <summary>
		/// The target is always required and walked, while the indices are optional.
		/// </summary>
		protected virtual void VisitIndexerExpression(CodeIndexerExpression expression) {
			ASTAnnouncer.AnnounceCodeIndexerExpressionVisited(expression);		
			expression.TargetObject.Parent = expression;
			VisitExpression(expression.TargetObject);
			if(expression.Indices != null) { 
				expression.Indices.Parent = expression;
				VisitExpressions(expression.Indices);
			}
		}
		
		/// <summary>
		/// Unlike VisitIndexerExpression, both the target and the indices are skipped when Indices
		/// is null, so an array indexer without indices yields only its announcement.
		/// </summary>
		protected void VisitArrayIndexerExpression(CodeArrayIndexerExpression expression) {
			ASTAnnouncer.AnnounceCodeArrayIndexerExpressionVisited(expression);		
			if(expression.Indices != null) { 
				expression.TargetObject.Parent = expression;
				VisitExpression(expression.TargetObject);
				expression.Indices.Parent = expression;
				VisitExpressions(expression.Indices);
			}
		}

		protected void VisitSnippetExpression(CodeSnippetExpression expression) {
			ASTAnnouncer.AnnounceCodeSnippetExpressionVisited(expression);		
		}
		
		/// <summary>
		/// The method reference is walked through its own visitor rather than VisitExpression. The
		/// parameter collection must be non-null.
		/// </summary>
		protected void VisitMethodInvokeExpression(CodeMethodInvokeExpression expression) {
			ASTAnnouncer.AnnounceCodeMethodInvokeExpressionVisited(expression);		
			expression.Method.Parent = expression;
			VisitMethodReferenceExpression(expression.Method);
			expression.Parameters.Parent = expression;
			VisitExpressions(expression.Parameters);
		}

		protected void VisitMethodReferenceExpression(CodeMethodReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeMethodReferenceExpressionVisited(expression);		
			if(expression.TargetObject != null)
			{
				expression.TargetObject.Parent = expression;
				VisitExpression(expression.TargetObject);
			}
		}
		
		protected void VisitEventReferenceExpression(CodeEventReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeEventReferenceExpressionVisited(expression);		
			expression.TargetObject.Parent = expression;
			VisitExpression(expression.TargetObject);
		}
		
		protected void VisitDelegateInvokeExpression(CodeDelegateInvokeExpression expression) {
			ASTAnnouncer.AnnounceCodeDelegateInvokeExpressionVisited(expression);		
			expression.TargetObject.Parent = expression;
			VisitExpression(expression.TargetObject);
			expression.Parameters.Parent = expression;
			VisitExpressions(expression.Parameters);
		}
		
		/// <summary>
		/// Only the constructor arguments are walked. The created type is not visited.
		/// </summary>
		protected void VisitObjectCreateExpression(CodeObjectCreateExpression expression) {
			ASTAnnouncer.AnnounceCodeObjectCreateExpressionVisited(expression);		
			expression.Parameters.Parent = expression;
			VisitExpressions(expression.Parameters);
		}
		
		/// <summary>
		/// The target object is required, unlike field and method references, which check it for
		/// null.
		/// </summary>
		protected void VisitPropertyReferenceExpression(CodePropertyReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodePropertyReferenceExpressionVisited(expression);		
			expression.TargetObject.Parent = expression;
			VisitExpression(expression.TargetObject);
		}

		protected void VisitPropertySetValueReferenceExpression(CodePropertySetValueReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodePropertySetValueReferenceExpressionVisited(expression);		
		}

		protected void VisitThisReferenceExpression(CodeThisReferenceExpression expression) {
			ASTAnnouncer.AnnounceCodeThisReferenceExpressionVisited(expression);		
		}

		// Visit Comment
		protected void VisitComment(CodeComment c) { 
			// Visiting Comments is optional
			return;
		}

		/// <summary>
		/// Empty defaults for the CompilerPass hooks, so a subclass overrides them only if it needs
		/// to attach or detach listeners.
		/// </summary>
		protected override void RegisterCallBacks() {
		}

		protected override void UnRegisterCallBacks() {
		}
	}
}
