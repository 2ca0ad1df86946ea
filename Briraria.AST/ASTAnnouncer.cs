/*
 * Broadcasts tree-walk notifications: each node kind has a static event, and a matching static
 * Announce method raises it with the node as the sender and EventArgs.Empty as the arguments. A
 * caller reports a node by passing it to the matching Announce method, and every handler attached
 * to that event runs at once, in the order it was added. All events and methods are static, so
 * every caller and subscriber in the application domain shares the same handler lists, and a
 * handler stays attached until it is removed with -=. Several node kinds also have an End event,
 * so a listener can tell where that node's part of the walk closes. FinishPassVisited is the only
 * event raised without a node.
 */
using System;

namespace Briraria.AST
{
	/// <summary>
	/// ASTAnnouncer.
	/// 
	/// Declares the static node-visited events and provides
	/// static event announcer methods -one for each event-.
	/// </summary>
	
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    public class ASTAnnouncer 
	{
		#region Event Declarations

		/// <summary>
		/// FinishPassVisited is the one event raised with no node; its announcer passes null as
		/// sender, so its handlers must not cast or dereference sender. Every event here uses the
		/// plain EventHandler signature, so the node reaches a handler only as the object sender
		/// and has to be cast back to its own type.
		/// </summary>
		public static event EventHandler FinishPassVisited;
		/// <summary>
		/// Each node event below is raised only by its like-named Announce method, always with
		/// EventArgs.Empty. The e argument never carries data, so handlers should read everything
		/// they need from sender.
		/// </summary>
		public static event EventHandler CodeArgumentReferenceExpressionVisited;
		public static event EventHandler CodeArrayCreateExpressionVisited;
		/// <summary>
		/// CodeArrayCreationExpressionVisited is a separate event from
		/// CodeArrayCreateExpressionVisited on the line above. Each has its own node type and
		/// announcer, so a handler attached to one never hears announcements made through the
		/// other.
		/// </summary>
		public static event EventHandler CodeArrayCreationExpressionVisited;
		public static event EventHandler CodeArrayIndexerExpressionVisited;
		public static event EventHandler CodeArrayInitializerExpressionVisited;
		public static event EventHandler CodeAssignStatementVisited;
		public static event EventHandler CodeAttachEventStatementVisited;
		public static event EventHandler CodeAttributeArgumentVisited;
		public static event EventHandler CodeAttributeArgumentCollectionVisited;
		public static event EventHandler CodeAttributeDeclarationVisited;
		public static event EventHandler CodeAttributeDeclarationCollectionVisited;
		public static event EventHandler CodeBaseReferenceExpressionVisited;
		public static event EventHandler CodeBinaryOperatorExpressionVisited;
		/// <summary>
		/// The operator-type events (binary here, shift and unary further down) take the operator
		/// type rather than an expression node. If such a type is a value type it is boxed into
		/// sender, so every announcement produces a new object, and handlers must compare the
		/// unboxed values, not the references.
		/// </summary>
		public static event EventHandler CodeBinaryOperatorTypeVisited;
		public static event EventHandler CodeBlockStatementVisited;
		/// <summary>
		/// Start/End pair: both events take a CodeBlockStatement, so a handler can match an End
		/// announcement to the earlier start of the same block, for example opening per-block state
		/// on start and closing it on End. The same pairing exists for constructors, destructors,
		/// entry points, if statements, methods, operators, properties, namespaces, type
		/// constructors, type declarations, aspects, member bindings and advice.
		/// </summary>
		public static event EventHandler CodeBlockStatementEndVisited;
		public static event EventHandler CodeBreakStatementVisited;
		public static event EventHandler CodeCastExpressionVisited;
		public static event EventHandler CodeLocalVariableTypeExpressionVisited;
		/// <summary>
		/// CodeCatchClauseVisited is raised by two announcer overloads, one for CodeCatchClause and
		/// one for CatchClause. A handler on this event can therefore receive either type in sender
		/// and has to test which one it got before casting.
		/// </summary>
		public static event EventHandler CodeCatchClauseVisited;
		public static event EventHandler CodeCatchClauseCollectionVisited;
		public static event EventHandler CodeCheckedExpressionVisited;
		public static event EventHandler CodeCheckedStatementVisited;
		public static event EventHandler CodeCommentVisited;
		public static event EventHandler CodeCommentStatementVisited;
		public static event EventHandler CodeCommentStatementCollectionVisited;
		/// <summary>
		/// CodeConditionStatementVisited and CodeIfStatementVisited further down are separate
		/// events with separate node types. An announcement through one of them never raises the
		/// other.
		/// </summary>
		public static event EventHandler CodeConditionStatementVisited;
		public static event EventHandler CodeConstantDeclaratorExpressionVisited;
		public static event EventHandler CodeConstructorVisited;
		public static event EventHandler CodeConstructorEndVisited;
		public static event EventHandler CodeContinueStatementVisited;
		public static event EventHandler CodeDeclarationStatementVisited;
		public static event EventHandler CodeDelegateCreateExpressionVisited;
		public static event EventHandler CodeDelegateInvokeExpressionVisited;
		public static event EventHandler CodeDestructorVisited;
		public static event EventHandler CodeDestructorEndVisited;
		public static event EventHandler CodeDirectionExpressionVisited;
		public static event EventHandler CodeDoWhileStatementVisited;
		public static event EventHandler CodeEmbeddedStatementVisited;
		public static event EventHandler CodeEmptyStatementVisited;
		public static event EventHandler CodeEntryPointMethodVisited;
		public static event EventHandler CodeEntryPointMethodEndVisited;
		public static event EventHandler CodeEventReferenceExpressionVisited;
		/// <summary>
		/// General events such as CodeExpressionVisited, CodeStatementVisited, CodeObjectVisited
		/// and CodeTypeMemberVisited are raised only by their own announcers. Announcing a specific
		/// node like a CodeIfStatement does not also raise the general event, so a listener on a
		/// general event sees only what callers announce to it explicitly.
		/// </summary>
		public static event EventHandler CodeExpressionVisited;
		public static event EventHandler CodeExpressionCastExpressionVisited;
		public static event EventHandler CodeExpressionCollectionVisited;
		public static event EventHandler CodeExpressionStatementVisited;
		/// <summary>
		/// CodeExpressionsStatementVisited differs from CodeExpressionStatementVisited on the line
		/// above only by its plural. Each has its own node type and announcer, and a handler
		/// attached to the wrong one receives nothing.
		/// </summary>
		public static event EventHandler CodeExpressionsStatementVisited;
		public static event EventHandler CodeFieldReferenceExpressionVisited;
		public static event EventHandler CodeFixedStatementVisited;
		public static event EventHandler CodeForEachStatementVisited;
		public static event EventHandler CodeForStatementVisited;
		public static event EventHandler CodeGotoStatementVisited;
		public static event EventHandler CodeIdentifierExpressionVisited;
		public static event EventHandler CodeIfStatementVisited;
		public static event EventHandler CodeIfStatementEndVisited;
		public static event EventHandler CodeIndexerDeclaratorVisited;
		public static event EventHandler CodeIndexerExpressionVisited;
		public static event EventHandler CodeInitExpressionVisited;
		public static event EventHandler CodeInterrExpressionVisited;
		public static event EventHandler CodeInvocationExpressionVisited;
		public static event EventHandler CodeIterationStatementVisited;
		/// <summary>
		/// CodeIterationsStatementVisited and CodeIterationStatementVisited on the line above are
		/// likewise two distinct events, each fed only by its own announcer.
		/// </summary>
		public static event EventHandler CodeIterationsStatementVisited;
		public static event EventHandler CodeJumpStatementVisited;
		public static event EventHandler CodeLabeledStatementVisited;
		public static event EventHandler CodeLinePragmaVisited;
		public static event EventHandler CodeLocalConstantDeclarationStatementVisited;
		public static event EventHandler CodeLocalVariableDeclarationStatementVisited;
		public static event EventHandler CodeLockStatementVisited;
		public static event EventHandler CodeMemberEventVisited;
		public static event EventHandler CodeMemberFieldVisited;
		public static event EventHandler CodeMemberIndexerVisited;
		public static event EventHandler CodeMemberMethodVisited;
		public static event EventHandler CodeMemberMethodEndVisited;
		public static event EventHandler CodeMemberOperatorVisited;
		public static event EventHandler CodeMemberOperatorEndVisited;
		public static event EventHandler CodeMemberPropertyVisited;
		public static event EventHandler CodeMemberPropertyEndVisited;
		public static event EventHandler CodeMethodInvokeExpressionVisited;
		public static event EventHandler CodeMethodReferenceExpressionVisited;
		/// <summary>
		/// CodeMethodReturnStatementVisited and CodeReturnStatementVisited are separate events, as
		/// are CodeThrowExceptionStatementVisited and CodeThrowStatementVisited. Listeners that
		/// want every return or throw must attach to both events of each pair.
		/// </summary>
		public static event EventHandler CodeMethodReturnStatementVisited;
		public static event EventHandler CodeNamespaceVisited;
		public static event EventHandler CodeNamespaceEndVisited;
		public static event EventHandler CodeNamespaceCollectionVisited;
		public static event EventHandler CodeNamespaceImportVisited;
		public static event EventHandler CodeNamespaceImportAliasVisited;
		public static event EventHandler CodeNamespaceImportCollectionVisited;
		public static event EventHandler CodeObjectVisited;
		public static event EventHandler CodeObjectCreateExpressionVisited;
		public static event EventHandler CodeOperatorDeclaratorExpressionVisited;
		public static event EventHandler CodeParameterDeclarationExpressionVisited;
		public static event EventHandler CodeParameterDeclarationExpressionCollectionVisited;
		public static event EventHandler CodeParenthesizedExpressionVisited;
		public static event EventHandler CodePointerMemberAccessExpressionVisited;
		public static event EventHandler CodePrimitiveExpressionVisited;
		public static event EventHandler CodePropertyReferenceExpressionVisited;
		public static event EventHandler CodePropertySetValueReferenceExpressionVisited;
		public static event EventHandler CodeRelationalExpressionVisited;
		public static event EventHandler CodeRemoveEventStatementVisited;
		public static event EventHandler CodeReturnStatementVisited;
		public static event EventHandler CodeSelectionStatementVisited;
		public static event EventHandler CodeShiftExpressionVisited;
		public static event EventHandler CodeShiftOperatorTypeVisited;
		public static event EventHandler CodeSizeOfExpressionVisited;
		public static event EventHandler CodeSnippetCompileUnitVisited;
		public static event EventHandler CodeSnippetExpressionVisited;
		public static event EventHandler CodeSnippetStatementVisited;
		public static event EventHandler CodeSnippetTypeMemberVisited;
		public static event EventHandler CodeStatementVisited;
		public static event EventHandler CodeStatementCollectionVisited;
		public static event EventHandler CodeSwitchStatementVisited;
		public static event EventHandler CodeSwitchSectionVisited;
		public static event EventHandler CodeThisReferenceExpressionVisited;
		public static event EventHandler CodeThrowExceptionStatementVisited;
		public static event EventHandler CodeThrowStatementVisited;
		public static event EventHandler CodeTryStatementVisited;
		public static event EventHandler CodeTypeConstructorVisited;
		public static event EventHandler CodeTypeConstructorEndVisited;
		public static event EventHandler CodeTypeDeclarationVisited;
		public static event EventHandler CodeTypeDeclarationEndVisited;
		public static event EventHandler CodeTypeDeclarationCollectionVisited;
		public static event EventHandler CodeTypeDelegateVisited;
		public static event EventHandler CodeTypeMemberVisited;
		public static event EventHandler CodeTypeMemberCollectionVisited;
		public static event EventHandler CodeTypeOfExpressionVisited;
		public static event EventHandler CodeTypeReferenceVisited;
		public static event EventHandler CodeTypeReferenceCollectionVisited;
		public static event EventHandler CodeTypeReferenceExpressionVisited;
		public static event EventHandler CodeUnCheckedExpressionVisited;
		public static event EventHandler CodeUnCheckedStatementVisited;
		public static event EventHandler CodeUnaryOperatorExpressionVisited;
		public static event EventHandler CodeUnaryOperatorTypeVisited;
		public static event EventHandler CodeUnsafeStatementVisited;
		public static event EventHandler CodeUsingStatementVisited;
		public static event EventHandler CodeVariableDeclarationStatementVisited;
		public static event EventHandler CodeVariableDeclaratorExpressionVisited;
		public static event EventHandler CodeVariableInitializerExpressionVisited;
		public static event EventHandler CodeVariableReferenceExpressionVisited;
		public static event EventHandler CodeWhileStatementVisited;
		/// <summary>
		/// FieldDirectionVisited and MemberAttributesVisited carry a FieldDirection or
		/// MemberAttributes argument in sender. As with the operator-type events, a value-type
		/// argument arrives boxed, so handlers compare by value after unboxing.
		/// </summary>
		public static event EventHandler FieldDirectionVisited;
		public static event EventHandler MemberAttributesVisited;
		/// <summary>
		/// The events from here to the end cover aspect declarations, pointcut designators, field
		/// and method patterns, and member kinds such as advice, bindings, introductions, roles and
		/// actions. They follow the same sender and EventArgs.Empty pattern as the events above.
		/// </summary>
		public static event EventHandler CodeAspectDeclarationVisited;
		public static event EventHandler CodeAspectDeclarationEndVisited;
		public static event EventHandler CodeCallPointcutDesignatorVisited;
		public static event EventHandler CodeExecutionPointcutDesignatorVisited;
		public static event EventHandler CodeFgetPointcutDesignatorVisited;
		public static event EventHandler CodeFieldPatternVisited;
		public static event EventHandler CodeFsetPointcutDesignatorVisited;
		public static event EventHandler CodeInitializationPointcutDesignatorVisited;
		public static event EventHandler CodeMemberBindingVisited;
		public static event EventHandler CodeMemberBindingEndVisited;
		public static event EventHandler CodeMemberAdviceVisited;
		public static event EventHandler CodeMemberAdviceEndVisited;
		public static event EventHandler CodeMemberIntroductionVisited;
		public static event EventHandler CodeMemberPointcutVisited;
		public static event EventHandler CodeMemberRoleVisited;
		public static event EventHandler CodeMemberActionVisited;
		public static event EventHandler CodeMethodPatternVisited;
		public static event EventHandler CodeNamedPointcutDesignatorVisited;
		public static event EventHandler CodePointcutDesignatorVisited;
		public static event EventHandler CodePointcutExpressionVisited;
		public static event EventHandler CodePreInitializationPointcutDesignatorVisited;
		public static event EventHandler CodeStaticInitializationPointcutDesignatorVisited;

		#endregion Event Declarations

		#region Event Announcers
		
		/// <summary>
		/// Raises FinishPassVisited with a null sender and EventArgs.Empty, but only if at least
		/// one handler is attached. With no handlers the event field is null and the call does
		/// nothing.
		/// </summary>
		public static void AnnounceFinishPassVisited()
		{
			// A field-like event is null until the first += and becomes null again once every
			// handler is removed. Invoking it without this test would throw NullReferenceException
			// whenever nobody is listening.
			if(FinishPassVisited != null)
				FinishPassVisited(null, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Every announcer from here on has this shape: test the event for null, then invoke it
		/// with the node as sender. Handlers run one after another on the caller's thread. If one
		/// throws, the exception leaves this method, and handlers later in the list do not run for
		/// that node.
		/// </summary>
		public static void AnnounceCodeArgumentReferenceExpressionVisited(CodeArgumentReferenceExpression node)
		{
			// The node is forwarded as given; nothing here rejects a null node, so a handler can
			// receive a null sender if the caller passes one.
			if(CodeArgumentReferenceExpressionVisited != null)
				CodeArgumentReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises only CodeArrayCreateExpressionVisited. The similarly named
		/// AnnounceCodeArrayCreationExpressionVisited below takes a different node type and raises
		/// a different event.
		/// </summary>
		public static void AnnounceCodeArrayCreateExpressionVisited(CodeArrayCreateExpression node)
		{
			if(CodeArrayCreateExpressionVisited != null)
				CodeArrayCreateExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises only CodeArrayCreationExpressionVisited, so handlers of the Create variant above
		/// are not called for these nodes.
		/// </summary>
		public static void AnnounceCodeArrayCreationExpressionVisited(CodeArrayCreationExpression node)
		{
			if(CodeArrayCreationExpressionVisited != null)
				CodeArrayCreationExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeArrayIndexerExpressionVisited(CodeArrayIndexerExpression node)
		{
			if(CodeArrayIndexerExpressionVisited != null)
				CodeArrayIndexerExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeArrayInitializerExpressionVisited(CodeArrayInitializerExpression node)
		{
			if(CodeArrayInitializerExpressionVisited != null)
				CodeArrayInitializerExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeAssignStatementVisited(CodeAssignStatement node)
		{
			if(CodeAssignStatementVisited != null)
				CodeAssignStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeAttachEventStatementVisited(CodeAttachEventStatement node)
		{
			if(CodeAttachEventStatementVisited != null)
				CodeAttachEventStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeAttributeArgumentVisited(CodeAttributeArgument node)
		{
			if(CodeAttributeArgumentVisited != null)
				CodeAttributeArgumentVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Collection announcers raise one event for the whole collection object and do not iterate
		/// it. Items are announced only when a caller passes each item to its own announcer.
		/// </summary>
		public static void AnnounceCodeAttributeArgumentCollectionVisited(CodeAttributeArgumentCollection node)
		{
			if(CodeAttributeArgumentCollectionVisited != null)
				CodeAttributeArgumentCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeAttributeDeclarationVisited(CodeAttributeDeclaration node)
		{
			if(CodeAttributeDeclarationVisited != null)
				CodeAttributeDeclarationVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeAttributeDeclarationCollectionVisited(CodeAttributeDeclarationCollection node)
		{
			if(CodeAttributeDeclarationCollectionVisited != null)
				CodeAttributeDeclarationCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeBaseReferenceExpressionVisited(CodeBaseReferenceExpression node)
		{
			if(CodeBaseReferenceExpressionVisited != null)
				CodeBaseReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeBinaryOperatorExpressionVisited(CodeBinaryOperatorExpression node)
		{
			if(CodeBinaryOperatorExpressionVisited != null)
				CodeBinaryOperatorExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// If CodeBinaryOperatorType is a value type, passing it as the object sender boxes it. Two
		/// announcements of the same operator then give two distinct objects, so handlers must
		/// unbox and compare values.
		/// </summary>
		public static void AnnounceCodeBinaryOperatorTypeVisited(CodeBinaryOperatorType node)
		{
			if(CodeBinaryOperatorTypeVisited != null)
				CodeBinaryOperatorTypeVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the start event of the block pair. Handlers that open per-block state here rely
		/// on a later AnnounceCodeBlockStatementEndVisited with the same block to close it; without
		/// that call, the state stays open.
		/// </summary>
		public static void AnnounceCodeBlockStatementVisited(CodeBlockStatement node)
		{
			if(CodeBlockStatementVisited != null)
				CodeBlockStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End half of the block pair. It raises CodeBlockStatementEndVisited, a separate event, so
		/// handlers attached only to the start event are not called here.
		/// </summary>
		public static void AnnounceCodeBlockStatementEndVisited(CodeBlockStatement node)
		{
			if(CodeBlockStatementEndVisited != null)
				CodeBlockStatementEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeBreakStatementVisited(CodeBreakStatement node)
		{
			if(CodeBreakStatementVisited != null)
				CodeBreakStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCastExpressionVisited(CodeCastExpression node)
		{
			if(CodeCastExpressionVisited != null)
				CodeCastExpressionVisited(node, System.EventArgs.Empty);

		}

		public static void AnnounceCodeLocalVariableTypeExpressionVisited(CodeLocalVariableTypeExpression node)
		{
			if(CodeLocalVariableTypeExpressionVisited != null)
				CodeLocalVariableTypeExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// CodeCatchClause overload of the catch-clause announcer; it shares CodeCatchClauseVisited
		/// with the CatchClause overload below.
		/// </summary>
		public static void AnnounceCodeCatchClauseVisited(CodeCatchClause node)
		{
			if(CodeCatchClauseVisited != null)
				CodeCatchClauseVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// The compiler picks between this overload and the one above by the static type of the
		/// argument. Both raise CodeCatchClauseVisited, so handlers on that event can receive
		/// either CodeCatchClause or CatchClause in sender.
		/// </summary>
		public static void AnnounceCodeCatchClauseVisited(CatchClause node)
		{
			if(CodeCatchClauseVisited != null)
				CodeCatchClauseVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces the catch-clause collection as a single object; each clause needs its own call
		/// to one of the two overloads above.
		/// </summary>
		public static void AnnounceCodeCatchClauseCollectionVisited(CodeCatchClauseCollection node)
		{
			if(CodeCatchClauseCollectionVisited != null)
				CodeCatchClauseCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCheckedExpressionVisited(CodeCheckedExpression node)
		{
			if(CodeCheckedExpressionVisited != null)
				CodeCheckedExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCheckedStatementVisited(CodeCheckedStatement node)
		{
			if(CodeCheckedStatementVisited != null)
				CodeCheckedStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCommentVisited(CodeComment node)
		{
			if(CodeCommentVisited != null)
				CodeCommentVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCommentStatementVisited(CodeCommentStatement node)
		{
			if(CodeCommentStatementVisited != null)
				CodeCommentStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCommentStatementCollectionVisited(CodeCommentStatementCollection node)
		{
			if(CodeCommentStatementCollectionVisited != null)
				CodeCommentStatementCollectionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeConditionStatementVisited only. CodeIfStatement nodes go through
		/// AnnounceCodeIfStatementVisited instead, and neither announcer raises the other's event.
		/// </summary>
		public static void AnnounceCodeConditionStatementVisited(CodeConditionStatement node)
		{
			if(CodeConditionStatementVisited != null)
				CodeConditionStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeConstantDeclaratorExpressionVisited(CodeConstantDeclaratorExpression node)
		{
			if(CodeConstantDeclaratorExpressionVisited != null)
				CodeConstantDeclaratorExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the constructor pair; AnnounceCodeConstructorEndVisited with the same node
		/// marks its close for handlers that track the constructor being walked.
		/// </summary>
		public static void AnnounceCodeConstructorVisited(CodeConstructor node)
		{
			if(CodeConstructorVisited != null)
				CodeConstructorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the constructor End event. The sender is the same CodeConstructor type as the
		/// start event, so a handler can check that it matches the most recent start.
		/// </summary>
		public static void AnnounceCodeConstructorEndVisited(CodeConstructor node)
		{
			if(CodeConstructorEndVisited != null)
				CodeConstructorEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeContinueStatementVisited(CodeContinueStatement node)
		{
			if(CodeContinueStatementVisited != null)
				CodeContinueStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeDeclarationStatementVisited(CodeDeclarationStatement node)
		{
			if(CodeDeclarationStatementVisited != null)
				CodeDeclarationStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeDelegateCreateExpressionVisited(CodeDelegateCreateExpression node)
		{
			if(CodeDelegateCreateExpressionVisited != null)
				CodeDelegateCreateExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeDelegateInvokeExpressionVisited(CodeDelegateInvokeExpression node)
		{
			if(CodeDelegateInvokeExpressionVisited != null)
				CodeDelegateInvokeExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the destructor pair, closed by AnnounceCodeDestructorEndVisited for the same
		/// node.
		/// </summary>
		public static void AnnounceCodeDestructorVisited(CodeDestructor node)
		{
			if(CodeDestructorVisited != null)
				CodeDestructorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Destructor End event; handlers attached only to CodeDestructorVisited do not run here.
		/// </summary>
		public static void AnnounceCodeDestructorEndVisited(CodeDestructor node)
		{
			if(CodeDestructorEndVisited != null)
				CodeDestructorEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeDirectionExpressionVisited(CodeDirectionExpression node)
		{
			if(CodeDirectionExpressionVisited != null)
				CodeDirectionExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeDoWhileStatementVisited(CodeDoWhileStatement node)
		{
			if(CodeDoWhileStatementVisited != null)
				CodeDoWhileStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeEmbeddedStatementVisited(CodeEmbeddedStatement node)
		{
			if(CodeEmbeddedStatementVisited != null)
				CodeEmbeddedStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeEmptyStatementVisited(CodeEmptyStatement node)
		{
			if(CodeEmptyStatementVisited != null)
				CodeEmptyStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the entry-point pair. It raises CodeEntryPointMethodVisited only, not
		/// CodeMemberMethodVisited, even if the entry-point type relates to a member method.
		/// </summary>
		public static void AnnounceCodeEntryPointMethodVisited(CodeEntryPointMethod node)
		{
			if(CodeEntryPointMethodVisited != null)
				CodeEntryPointMethodVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the entry-point pair, matched to AnnounceCodeEntryPointMethodVisited by the node
		/// passed as sender.
		/// </summary>
		public static void AnnounceCodeEntryPointMethodEndVisited(CodeEntryPointMethod node)
		{
			if(CodeEntryPointMethodEndVisited != null)
				CodeEntryPointMethodEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeEventReferenceExpressionVisited(CodeEventReferenceExpression node)
		{
			if(CodeEventReferenceExpressionVisited != null)
				CodeEventReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the general expression event only. None of the specific expression announcers in
		/// this class call this one, so it fires only when a caller announces a node as a plain
		/// CodeExpression.
		/// </summary>
		public static void AnnounceCodeExpressionVisited(CodeExpression node)
		{
			if(CodeExpressionVisited != null)
				CodeExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeExpressionCastExpressionVisited(CodeExpressionCastExpression node)
		{
			if(CodeExpressionCastExpressionVisited != null)
				CodeExpressionCastExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces the expression collection as one object; the expressions inside it are not
		/// announced by this call.
		/// </summary>
		public static void AnnounceCodeExpressionCollectionVisited(CodeExpressionCollection node)
		{
			if(CodeExpressionCollectionVisited != null)
				CodeExpressionCollectionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Singular form: raises CodeExpressionStatementVisited. The plural announcer below raises
		/// a different event.
		/// </summary>
		public static void AnnounceCodeExpressionStatementVisited(CodeExpressionStatement node)
		{
			if(CodeExpressionStatementVisited != null)
				CodeExpressionStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Plural form: raises CodeExpressionsStatementVisited, distinct from the singular event
		/// above.
		/// </summary>
		public static void AnnounceCodeExpressionsStatementVisited(CodeExpressionsStatement node)
		{
			if(CodeExpressionsStatementVisited != null)
				CodeExpressionsStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeFieldReferenceExpressionVisited(CodeFieldReferenceExpression node)
		{
			if(CodeFieldReferenceExpressionVisited != null)
				CodeFieldReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeFixedStatementVisited(CodeFixedStatement node)
		{
			if(CodeFixedStatementVisited != null)
				CodeFixedStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeForEachStatementVisited(CodeForEachStatement node)
		{
			if(CodeForEachStatementVisited != null)
				CodeForEachStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeForStatementVisited(CodeForStatement node)
		{
			if(CodeForStatementVisited != null)
				CodeForStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeGotoStatementVisited(CodeGotoStatement node)
		{
			if(CodeGotoStatementVisited != null)
				CodeGotoStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeIdentifierExpressionVisited(CodeIdentifierExpression node)
		{
			if(CodeIdentifierExpressionVisited != null)
				CodeIdentifierExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the if-statement pair. Handlers that need to know when the statement's contents
		/// end rely on a matching AnnounceCodeIfStatementEndVisited call.
		/// </summary>
		public static void AnnounceCodeIfStatementVisited(CodeIfStatement node)
		{
			if(CodeIfStatementVisited != null)
				CodeIfStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the if-statement pair. It raises CodeIfStatementEndVisited only, so handlers of
		/// CodeConditionStatementVisited are not involved.
		/// </summary>
		public static void AnnounceCodeIfStatementEndVisited(CodeIfStatement node)
		{
			if(CodeIfStatementEndVisited != null)
				CodeIfStatementEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeIndexerDeclaratorVisited(CodeIndexerDeclarator node)
		{
			if(CodeIndexerDeclaratorVisited != null)
				CodeIndexerDeclaratorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeIndexerExpressionVisited(CodeIndexerExpression node)
		{
			if(CodeIndexerExpressionVisited != null)
				CodeIndexerExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeInitExpressionVisited(CodeInitExpression node)
		{
			if(CodeInitExpressionVisited != null)
				CodeInitExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeInterrExpressionVisited(CodeInterrExpression node)
		{
			if(CodeInterrExpressionVisited != null)
				CodeInterrExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeInvocationExpressionVisited(CodeInvocationExpression node)
		{
			if(CodeInvocationExpressionVisited != null)
				CodeInvocationExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Singular iteration announcer; the plural AnnounceCodeIterationsStatementVisited below
		/// raises a different event.
		/// </summary>
		public static void AnnounceCodeIterationStatementVisited(CodeIterationStatement node)
		{
			if(CodeIterationStatementVisited != null)
				CodeIterationStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Plural iteration announcer, raising CodeIterationsStatementVisited and nothing else.
		/// </summary>
		public static void AnnounceCodeIterationsStatementVisited(CodeIterationsStatement node)
		{
			if(CodeIterationsStatementVisited != null)
				CodeIterationsStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeJumpStatementVisited(CodeJumpStatement node)
		{
			if(CodeJumpStatementVisited != null)
				CodeJumpStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeLabeledStatementVisited(CodeLabeledStatement node)
		{
			if(CodeLabeledStatementVisited != null)
				CodeLabeledStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeLinePragmaVisited(CodeLinePragma node)
		{
			if(CodeLinePragmaVisited != null)
				CodeLinePragmaVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeLocalConstantDeclarationStatementVisited(CodeLocalConstantDeclarationStatement node)
		{
			if(CodeLocalConstantDeclarationStatementVisited != null)
				CodeLocalConstantDeclarationStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeLocalVariableDeclarationStatementVisited(CodeLocalVariableDeclarationStatement node)
		{
			if(CodeLocalVariableDeclarationStatementVisited != null)
				CodeLocalVariableDeclarationStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeLockStatementVisited(CodeLockStatement node)
		{
			if(CodeLockStatementVisited != null)
				CodeLockStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberEventVisited(CodeMemberEvent node)
		{
			if(CodeMemberEventVisited != null)
				CodeMemberEventVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberFieldVisited(CodeMemberField node)
		{
			if(CodeMemberFieldVisited != null)
				CodeMemberFieldVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberIndexerVisited(CodeMemberIndexer node)
		{
			if(CodeMemberIndexerVisited != null)
				CodeMemberIndexerVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the member-method pair. Both this and AnnounceCodeMemberMethodEndVisited pass
		/// the node as sender, so a handler can compare the two senders to pair them.
		/// </summary>
		public static void AnnounceCodeMemberMethodVisited(CodeMemberMethod node)
		{
			if(CodeMemberMethodVisited != null)
				CodeMemberMethodVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the member-method pair; only handlers attached to CodeMemberMethodEndVisited run.
		/// </summary>
		public static void AnnounceCodeMemberMethodEndVisited(CodeMemberMethod node)
		{
			if(CodeMemberMethodEndVisited != null)
				CodeMemberMethodEndVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the operator pair, closed by AnnounceCodeMemberOperatorEndVisited with the same
		/// node.
		/// </summary>
		public static void AnnounceCodeMemberOperatorVisited(CodeMemberOperator node)
		{
			if(CodeMemberOperatorVisited != null)
				CodeMemberOperatorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the operator pair. Operators have their own events, so CodeMemberMethodEndVisited
		/// handlers are not called here.
		/// </summary>
		public static void AnnounceCodeMemberOperatorEndVisited(CodeMemberOperator node)
		{
			if(CodeMemberOperatorEndVisited != null)
				CodeMemberOperatorEndVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the property pair, closed by AnnounceCodeMemberPropertyEndVisited with the same
		/// node.
		/// </summary>
		public static void AnnounceCodeMemberPropertyVisited(CodeMemberProperty node)
		{
			if(CodeMemberPropertyVisited != null)
				CodeMemberPropertyVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the property pair, raising CodeMemberPropertyEndVisited only.
		/// </summary>
		public static void AnnounceCodeMemberPropertyEndVisited(CodeMemberProperty node)
		{
			if(CodeMemberPropertyEndVisited != null)
				CodeMemberPropertyEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMethodInvokeExpressionVisited(CodeMethodInvokeExpression node)
		{
			if(CodeMethodInvokeExpressionVisited != null)
				CodeMethodInvokeExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMethodReferenceExpressionVisited(CodeMethodReferenceExpression node)
		{
			if(CodeMethodReferenceExpressionVisited != null)
				CodeMethodReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeMethodReturnStatementVisited. CodeReturnStatement nodes go through
		/// AnnounceCodeReturnStatementVisited to a different event.
		/// </summary>
		public static void AnnounceCodeMethodReturnStatementVisited(CodeMethodReturnStatement node)
		{
			if(CodeMethodReturnStatementVisited != null)
				CodeMethodReturnStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the namespace pair. A handler can hold the namespace it receives here as the
		/// current one until the matching End announcement arrives.
		/// </summary>
		public static void AnnounceCodeNamespaceVisited(CodeNamespace node)
		{
			if(CodeNamespaceVisited != null)
				CodeNamespaceVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the namespace pair; the sender is the namespace node that was opened by the start
		/// announcement.
		/// </summary>
		public static void AnnounceCodeNamespaceEndVisited(CodeNamespace node)
		{
			if(CodeNamespaceEndVisited != null)
				CodeNamespaceEndVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces the namespace collection as a whole; individual namespaces are announced
		/// through AnnounceCodeNamespaceVisited.
		/// </summary>
		public static void AnnounceCodeNamespaceCollectionVisited(CodeNamespaceCollection node)
		{
			if(CodeNamespaceCollectionVisited != null)
				CodeNamespaceCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeNamespaceImportVisited(CodeNamespaceImport node)
		{
			if(CodeNamespaceImportVisited != null)
				CodeNamespaceImportVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeNamespaceImportAliasVisited(CodeNamespaceImportAlias node)
		{
			if(CodeNamespaceImportAliasVisited != null)
				CodeNamespaceImportAliasVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeNamespaceImportCollectionVisited(CodeNamespaceImportCollection node)
		{
			if(CodeNamespaceImportCollectionVisited != null)
				CodeNamespaceImportCollectionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeObjectVisited only. It is not chained from the other announcers, so a
		/// catch-all listener sees only what is announced here directly.
		/// </summary>
		public static void AnnounceCodeObjectVisited(CodeObject node)
		{
			if(CodeObjectVisited != null)
				CodeObjectVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeObjectCreateExpressionVisited(CodeObjectCreateExpression node)
		{
			if(CodeObjectCreateExpressionVisited != null)
				CodeObjectCreateExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeOperatorDeclaratorExpressionVisited(CodeOperatorDeclaratorExpression node)
		{
			if(CodeOperatorDeclaratorExpressionVisited != null)
				CodeOperatorDeclaratorExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeParameterDeclarationExpressionVisited(CodeParameterDeclarationExpression node)
		{
			if(CodeParameterDeclarationExpressionVisited != null)
				CodeParameterDeclarationExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeParameterDeclarationExpressionCollectionVisited(CodeParameterDeclarationExpressionCollection node)
		{
			if(CodeParameterDeclarationExpressionCollectionVisited != null)
				CodeParameterDeclarationExpressionCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeParenthesizedExpressionVisited(CodeParenthesizedExpression node)
		{
			if(CodeParenthesizedExpressionVisited != null)
				CodeParenthesizedExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePointerMemberAccessExpressionVisited(CodePointerMemberAccessExpression node)
		{
			if(CodePointerMemberAccessExpressionVisited != null)
				CodePointerMemberAccessExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePrimitiveExpressionVisited(CodePrimitiveExpression node)
		{
			if(CodePrimitiveExpressionVisited != null)
				CodePrimitiveExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePropertyReferenceExpressionVisited(CodePropertyReferenceExpression node)
		{
			if(CodePropertyReferenceExpressionVisited != null)
				CodePropertyReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePropertySetValueReferenceExpressionVisited(CodePropertySetValueReferenceExpression node)
		{
			if(CodePropertySetValueReferenceExpressionVisited != null)
				CodePropertySetValueReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeRelationalExpressionVisited(CodeRelationalExpression node)
		{
			if(CodeRelationalExpressionVisited != null)
				CodeRelationalExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeRemoveEventStatementVisited(CodeRemoveEventStatement node)
		{
			if(CodeRemoveEventStatementVisited != null)
				CodeRemoveEventStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeReturnStatementVisited, separate from the method-return event above.
		/// </summary>
		public static void AnnounceCodeReturnStatementVisited(CodeReturnStatement node)
		{
			if(CodeReturnStatementVisited != null)
				CodeReturnStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSelectionStatementVisited(CodeSelectionStatement node)
		{
			if(CodeSelectionStatementVisited != null)
				CodeSelectionStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeShiftExpressionVisited(CodeShiftExpression node)
		{
			if(CodeShiftExpressionVisited != null)
				CodeShiftExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Like the binary operator type, a value-type CodeShiftOperatorType arrives boxed in
		/// sender, so handlers compare unboxed values.
		/// </summary>
		public static void AnnounceCodeShiftOperatorTypeVisited(CodeShiftOperatorType node)
		{
			if(CodeShiftOperatorTypeVisited != null)
				CodeShiftOperatorTypeVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSizeOfExpressionVisited(CodeSizeOfExpression node)
		{
			if(CodeSizeOfExpressionVisited != null)
				CodeSizeOfExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSnippetCompileUnitVisited(CodeSnippetCompileUnit node)
		{
			if(CodeSnippetCompileUnitVisited != null)
				CodeSnippetCompileUnitVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSnippetExpressionVisited(CodeSnippetExpression node)
		{
			if(CodeSnippetExpressionVisited != null)
				CodeSnippetExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSnippetStatementVisited(CodeSnippetStatement node)
		{
			if(CodeSnippetStatementVisited != null)
				CodeSnippetStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSnippetTypeMemberVisited(CodeSnippetTypeMember node)
		{
			if(CodeSnippetTypeMemberVisited != null)
				CodeSnippetTypeMemberVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the general statement event only. Announcing a specific statement through its own
		/// method does not reach CodeStatementVisited handlers.
		/// </summary>
		public static void AnnounceCodeStatementVisited(CodeStatement node)
		{
			if(CodeStatementVisited != null)
				CodeStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces the statement collection object; the statements in it are announced only by
		/// separate calls for each.
		/// </summary>
		public static void AnnounceCodeStatementCollectionVisited(CodeStatementCollection node)
		{
			if(CodeStatementCollectionVisited != null)
				CodeStatementCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSwitchStatementVisited(CodeSwitchStatement node)
		{
			if(CodeSwitchStatementVisited != null)
				CodeSwitchStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeSwitchSectionVisited(CodeSwitchSection node)
		{
			if(CodeSwitchSectionVisited != null)
				CodeSwitchSectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeThisReferenceExpressionVisited(CodeThisReferenceExpression node)
		{
			if(CodeThisReferenceExpressionVisited != null)
				CodeThisReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeThrowExceptionStatementVisited; AnnounceCodeThrowStatementVisited below feeds
		/// a separate event.
		/// </summary>
		public static void AnnounceCodeThrowExceptionStatementVisited(CodeThrowExceptionStatement node)
		{
			if(CodeThrowExceptionStatementVisited != null)
				CodeThrowExceptionStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises CodeThrowStatementVisited, distinct from the throw-exception event above.
		/// </summary>
		public static void AnnounceCodeThrowStatementVisited(CodeThrowStatement node)
		{
			if(CodeThrowStatementVisited != null)
				CodeThrowStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTryStatementVisited(CodeTryStatement node)
		{
			if(CodeTryStatementVisited != null)
				CodeTryStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the type-constructor pair, closed by AnnounceCodeTypeConstructorEndVisited with
		/// the same node.
		/// </summary>
		public static void AnnounceCodeTypeConstructorVisited(CodeTypeConstructor node)
		{
			if(CodeTypeConstructorVisited != null)
				CodeTypeConstructorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the type-constructor pair. It is separate from CodeConstructorEndVisited, so
		/// constructor End handlers do not run here.
		/// </summary>
		public static void AnnounceCodeTypeConstructorEndVisited(CodeTypeConstructor node)
		{
			if(CodeTypeConstructorEndVisited != null)
				CodeTypeConstructorEndVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the type-declaration pair. Handlers that track the enclosing type keep it from
		/// this announcement until the matching End.
		/// </summary>
		public static void AnnounceCodeTypeDeclarationVisited(CodeTypeDeclaration node)
		{
			if(CodeTypeDeclarationVisited != null)
				CodeTypeDeclarationVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the type-declaration pair, raising CodeTypeDeclarationEndVisited with the same
		/// declaration as sender.
		/// </summary>
		public static void AnnounceCodeTypeDeclarationEndVisited(CodeTypeDeclaration node)
		{
			if(CodeTypeDeclarationEndVisited != null)
				CodeTypeDeclarationEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeDeclarationCollectionVisited(CodeTypeDeclarationCollection node)
		{
			if(CodeTypeDeclarationCollectionVisited != null)
				CodeTypeDeclarationCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeDelegateVisited(CodeTypeDelegate node)
		{
			if(CodeTypeDelegateVisited != null)
				CodeTypeDelegateVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the general type-member event only. Fields, methods, properties and the other
		/// member kinds have their own events and do not reach this one.
		/// </summary>
		public static void AnnounceCodeTypeMemberVisited(CodeTypeMember node)
		{
			if(CodeTypeMemberVisited != null)
				CodeTypeMemberVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeMemberCollectionVisited(CodeTypeMemberCollection node)
		{
			if(CodeTypeMemberCollectionVisited != null)
				CodeTypeMemberCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeOfExpressionVisited(CodeTypeOfExpression node)
		{
			if(CodeTypeOfExpressionVisited != null)
				CodeTypeOfExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeReferenceVisited(CodeTypeReference node)
		{
			if(CodeTypeReferenceVisited != null)
				CodeTypeReferenceVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeReferenceCollectionVisited(CodeTypeReferenceCollection node)
		{
			if(CodeTypeReferenceCollectionVisited != null)
				CodeTypeReferenceCollectionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeTypeReferenceExpressionVisited(CodeTypeReferenceExpression node)
		{
			if(CodeTypeReferenceExpressionVisited != null)
				CodeTypeReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeUnCheckedExpressionVisited(CodeUnCheckedExpression node)
		{
			if(CodeUnCheckedExpressionVisited != null)
				CodeUnCheckedExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeUnCheckedStatementVisited(CodeUnCheckedStatement node)
		{
			if(CodeUnCheckedStatementVisited != null)
				CodeUnCheckedStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeUnaryOperatorExpressionVisited(CodeUnaryOperatorExpression node)
		{
			if(CodeUnaryOperatorExpressionVisited != null)
				CodeUnaryOperatorExpressionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// A value-type CodeUnaryOperatorType arrives boxed, so handlers compare unboxed values and
		/// never rely on reference identity.
		/// </summary>
		public static void AnnounceCodeUnaryOperatorTypeVisited(CodeUnaryOperatorType node)
		{
			if(CodeUnaryOperatorTypeVisited != null)
				CodeUnaryOperatorTypeVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeUnsafeStatementVisited(CodeUnsafeStatement node)
		{
			if(CodeUnsafeStatementVisited != null)
				CodeUnsafeStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeUsingStatementVisited(CodeUsingStatement node)
		{
			if(CodeUsingStatementVisited != null)
				CodeUsingStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeVariableDeclarationStatementVisited(CodeVariableDeclarationStatement node)
		{
			if(CodeVariableDeclarationStatementVisited != null)
				CodeVariableDeclarationStatementVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeVariableDeclaratorExpressionVisited(CodeVariableDeclaratorExpression node)
		{
			if(CodeVariableDeclaratorExpressionVisited != null)
				CodeVariableDeclaratorExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeVariableInitializerExpressionVisited(CodeVariableInitializerExpression node)
		{
			if(CodeVariableInitializerExpressionVisited != null)
				CodeVariableInitializerExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeVariableReferenceExpressionVisited(CodeVariableReferenceExpression node)
		{
			if(CodeVariableReferenceExpressionVisited != null)
				CodeVariableReferenceExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeWhileStatementVisited(CodeWhileStatement node)
		{
			if(CodeWhileStatementVisited != null)
				CodeWhileStatementVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces a FieldDirection value. If it is a value type, each call boxes it into a new
		/// sender object.
		/// </summary>
		public static void AnnounceFieldDirectionVisited(FieldDirection node)
		{
			if(FieldDirectionVisited != null)
				FieldDirectionVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Announces a MemberAttributes value, following the same boxing caveat as the
		/// FieldDirection announcer above.
		/// </summary>
		public static void AnnounceMemberAttributesVisited(MemberAttributes node)
		{
			if(MemberAttributesVisited != null)
				MemberAttributesVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the aspect-declaration pair. It raises CodeAspectDeclarationVisited only, not
		/// CodeTypeDeclarationVisited.
		/// </summary>
		public static void AnnounceCodeAspectDeclarationVisited(CodeAspectDeclaration node)
		{
			if(CodeAspectDeclarationVisited != null)
				CodeAspectDeclarationVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the aspect-declaration pair, matched to the start by the node passed as sender.
		/// </summary>
		public static void AnnounceCodeAspectDeclarationEndVisited(CodeAspectDeclaration node)
		{
			if(CodeAspectDeclarationEndVisited != null)
				CodeAspectDeclarationEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeCallPointcutDesignatorVisited(CodeCallPointcutDesignator node)
		{
			if(CodeCallPointcutDesignatorVisited != null)
				CodeCallPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeExecutionPointcutDesignatorVisited(CodeExecutionPointcutDesignator node)
		{
			if(CodeExecutionPointcutDesignatorVisited != null)
				CodeExecutionPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeFgetPointcutDesignatorVisited(CodeFgetPointcutDesignator node)
		{
			if(CodeFgetPointcutDesignatorVisited != null)
				CodeFgetPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeFieldPatternVisited(CodeFieldPattern node)
		{
			if(CodeFieldPatternVisited != null)
				CodeFieldPatternVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeFsetPointcutDesignatorVisited(CodeFsetPointcutDesignator node)
		{
			if(CodeFsetPointcutDesignatorVisited != null)
				CodeFsetPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeInitializationPointcutDesignatorVisited(CodeInitializationPointcutDesignator node)
		{
			if(CodeInitializationPointcutDesignatorVisited != null)
				CodeInitializationPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the member-binding pair, closed by AnnounceCodeMemberBindingEndVisited with the
		/// same node.
		/// </summary>
		public static void AnnounceCodeMemberBindingVisited(CodeMemberBinding node)
		{
			if(CodeMemberBindingVisited != null)
				CodeMemberBindingVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the member-binding pair; only CodeMemberBindingEndVisited handlers run.
		/// </summary>
		public static void AnnounceCodeMemberBindingEndVisited(CodeMemberBinding node)
		{
			if(CodeMemberBindingEndVisited != null)
				CodeMemberBindingEndVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Start of the advice pair. A handler can treat what it is told between this and the
		/// matching End as belonging to this advice node.
		/// </summary>
		public static void AnnounceCodeMemberAdviceVisited(CodeMemberAdvice node)
		{
			if(CodeMemberAdviceVisited != null)
				CodeMemberAdviceVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// End of the advice pair, raising CodeMemberAdviceEndVisited with the same advice node.
		/// </summary>
		public static void AnnounceCodeMemberAdviceEndVisited(CodeMemberAdvice node)
		{
			if(CodeMemberAdviceEndVisited != null)
				CodeMemberAdviceEndVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberIntroductionVisited(CodeMemberIntroduction node)
		{
			if(CodeMemberIntroductionVisited != null)
				CodeMemberIntroductionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberPointcutVisited(CodeMemberPointcut node)
		{
			if(CodeMemberPointcutVisited != null)
				CodeMemberPointcutVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberRoleVisited(CodeMemberRole node)
		{
			if(CodeMemberRoleVisited != null)
				CodeMemberRoleVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMemberActionVisited(CodeMemberAction node)
		{
			if(CodeMemberActionVisited != null)
				CodeMemberActionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeMethodPatternVisited(CodeMethodPattern node)
		{
			if(CodeMethodPatternVisited != null)
				CodeMethodPatternVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodeNamedPointcutDesignatorVisited(CodeNamedPointcutDesignator node)
		{
			if(CodeNamedPointcutDesignatorVisited != null)
				CodeNamedPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Raises the general pointcut-designator event only. The Call, Execution, Fget, Fset,
		/// Named, Initialization, PreInitialization and StaticInitialization designator announcers
		/// each raise just their own event, never this one.
		/// </summary>
		public static void AnnounceCodePointcutDesignatorVisited(CodePointcutDesignator node)
		{
			if(CodePointcutDesignatorVisited != null)
				CodePointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePointcutExpressionVisited(CodePointcutExpression node)
		{
			if(CodePointcutExpressionVisited != null)
				CodePointcutExpressionVisited(node, System.EventArgs.Empty);

		}
		
		public static void AnnounceCodePreInitializationPointcutDesignatorVisited(CodePreInitializationPointcutDesignator node)
		{
			if(CodePreInitializationPointcutDesignatorVisited != null)
				CodePreInitializationPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		
		/// <summary>
		/// Last announcer. Like the others, it does nothing when no handler is attached, and
		/// otherwise runs every attached handler before returning to the caller.
		/// </summary>
		public static void AnnounceCodeStaticInitializationPointcutDesignatorVisited(CodeStaticInitializationPointcutDesignator node)
		{
			if(CodeStaticInitializationPointcutDesignatorVisited != null)
				CodeStaticInitializationPointcutDesignatorVisited(node, System.EventArgs.Empty);

		}
		#endregion Event Announcers

    }

}
