using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST.Crosscuts.JoinPoints
{
	/// <summary>
	/// Base for join points. Advice lists are created lazily, so a null list means no advice of
	/// that kind has been added.
	/// </summary>
	public abstract class CodeJoinPoint : CodeObjectBase
	{	
		/// <summary>
		/// The name of the joinpoint with its Kind appended
		/// </summary>
		private string _Name;
		
		/// <summary>
		/// The constructor to initialize the flow of the joinpoint
		/// </summary>
		public CodeJoinPoint() : base() 
		{
			// Flow is zero for every new join point; nothing in this file changes it.
			Flow = 0;
		}

		/// <summary>
		/// Sets the name and the location; Parent becomes the type declaration that encloses the
		/// location. Subclasses build their unique names after this runs, so it must not read
		/// UniqueName.
		/// </summary>
		protected CodeJoinPoint(string Name, CodeObject Location) : this()
		{
			this.Name = Name;
			this.Location = Location;
			this.Parent = ASTFactory.EnclosingTypeDeclaration(Location);
		}

		public string Name
		{
			get 
			{
				// Strips the Kind suffix that the setter appended, giving back the name as it was
				// assigned.
				return this.TrimName(_Name, this.Kind);
			}
			set 
			{
				// Stores the name with Kind appended, so "Foo" becomes "FooEXECUTION". This calls
				// the abstract Kind, which subclasses return as a constant.
				_Name = value + Kind;
			}
		}
		
		/// <summary>
		/// Returns the stored name with the Kind suffix still on it. Not an identifier: subclasses
		/// add file names and line numbers.
		/// </summary>
		public virtual string UniqueName
		{
			get { return _Name; }
		}
		
		public int Flow;
		
		public bool InstanceLevelBefore;
		public bool InstanceLevelAfter;
		public bool InstanceLevelAround;
		
		/// <summary>
		/// The object where the joinpoint is declared in the Source Code
		/// </summary>
		public CodeObject Location;
		
		/// <summary>
		/// Null means no before advice; Weave checks this field rather than the property so that
		/// reading it does not count as advice.
		/// </summary>
		protected CodeStatementCollection beforeStatements;
		
		protected CodeStatementCollection afterStatements;
		
		protected CodeStatementCollection aroundStatements;
		
		/// <summary>
		/// Each joinpoint weaves its advice code into the member it is applicable for, in its own way
		/// </summary>
		abstract public void Weave();
		
		/// <summary>
		/// Takes no action; the parameterless overloads do the weaving.
		/// </summary>
		public void Weave(CodeTypeMemberCollection AdviceCollection)
		{
		}
		
		abstract public string Kind{ get; }
		
		virtual public string LocationName
		{
			get 
			{
				return "";
			}
		}
		
		//The weaver can use the IsWeavingRequired property to see if the joinpoint needs to be woven
		public bool IsWeavingRequired
		{
			get
			{
				// Reads the fields, not the properties, because the property getters would create
				// empty lists and make this return true.
				return beforeStatements != null || afterStatements != null || aroundStatements != null || InstanceLevelBefore || InstanceLevelAfter || InstanceLevelAround || TypeLevelAroundCrosscuts.Count > 0;
			}
		}
		
		public CodeStatementCollection BeforeStatements
		{
			get
			{
				// Any read of this property creates the list, which makes IsWeavingRequired true
				// from then on.
				if(beforeStatements == null)
				{
					beforeStatements = new CodeStatementCollection();
				}
				return beforeStatements;
			}
		}
		
		public CodeStatementCollection AfterStatements
		{
			get
			{
				if(afterStatements == null)
				{
					afterStatements = new CodeStatementCollection();
				}
				return afterStatements;
			}
		}
		
		public CodeStatementCollection AroundStatements
		{
			get
			{
				if(aroundStatements == null)
				{
					aroundStatements = new CodeStatementCollection();
				}
				return aroundStatements;
			}
		}
		
		protected virtual void AddInstanceLevelCodeToMember(CodeTypeMember member, string where, CodeStatementCollection Statements)
		{
			// Expects the member's Parent to be its declaring type; the cast throws otherwise.
			CodeTypeDeclaration typeDecl = (CodeTypeDeclaration)(member.Parent);
			string s;
			// Event name example: where "Before", Kind "EXECUTION", member "Foo" gives
			// ADP_briraria_Before_EXECUTION_Foo.
			s = "ADP_briraria_"+where+"_"+Kind+"_"+ (member.Name.ToString());
			// The null check keeps the generated code from raising an event that has no handlers.
			Statements.Add(new CodeSnippetStatement("if(" + s +"!=null)" + s + "(thisJoin_Point);"));
			// A new event is added on every call, so weaving the same member and position twice
			// declares it twice.
			AddEventToType(typeDecl, s, MemberAttributes.Public, "briraria.ADP");
		}
		
		/// <summary>
		/// Adds the event to Parent.Members and returns it so callers can change it further.
		/// </summary>
		protected CodeMemberEvent AddEventToType(CodeTypeDeclaration Parent, string name, MemberAttributes atribs, string fieldType)
		{
			CodeMemberEvent decl = new CodeMemberEvent();
			decl.Name = name;
			decl.Type = new CodeTypeReference(fieldType);
			decl.Attributes = atribs;
			Parent.Members.Add(decl);
			return decl;
		}			
		
		//this method can be used by subclasses to Trim the Joinpoint Kind off the string
		protected string TrimName(string name, string suffix)
		{
			//check for Zero Length, If Zero Length then return because it was a join point specification that matched all names
			if(suffix.Length == 0)
			{
				// An empty suffix means the specification matched every name, so the name is
				// returned whole.
				return name;
			}
			
			// A name shorter than the suffix cannot end with it, so an empty string is returned.
			if(name.Length < suffix.Length)
				return "";
			
			// Removes the last suffix.Length characters without checking that they equal suffix; "FooFGET"
			// with "FGET" gives "Foo".
			return name.Remove(name.Length - suffix.Length, suffix.Length);
		}

		private bool isStatic;
		private bool isTargetValid;
		private CodeTypeReference returnType = new CodeTypeReference("System.Void");
		private CodeParameterDeclarationExpressionCollection formalParameters = new CodeParameterDeclarationExpressionCollection();
		private ArrayList typeLevelAroundCrosscuts = new ArrayList();
		private CodeThisJoinPoint thisJoinPoint;
		private CodeIdentifierExpression thisResult;
		private bool staticJPInfoAdded;

		/// <summary>
		/// True when the enclosing member is static: there is no this and no target.
		/// </summary>
		public bool IsStatic
		{
			get { return isStatic; }
			protected set { isStatic = value; }
		}

		public bool IsTargetValid
		{
			get { return isTargetValid; }
			protected set { isTargetValid = value; }
		}

		public bool IsThisValid
		{
			get { return !IsStatic; }
		}

		/// <summary>
		/// The type of the value the join point yields; System.Void when it yields none.
		/// </summary>
		public CodeTypeReference ReturnType
		{
			get { return returnType; }
			protected set { returnType = value; }
		}

		public bool IsReturnValueRequired
		{
			get { return ReturnType.BaseType != "System.Void" && ReturnType.BaseType != "void"; }
		}

		/// <summary>
		/// The parameters the join point passes on in thisJoinPoint's arguments.
		/// </summary>
		protected CodeParameterDeclarationExpressionCollection FormalParameters
		{
			get { return formalParameters; }
		}

		public bool IsFormalParametersRequired
		{
			get { return FormalParameters.Count > 0; }
		}

		/// <summary>
		/// The implicit thisJoinPoint argument is passed to every woven advice call.
		/// </summary>
		protected bool IsImplicitArgumentRequired
		{
			get { return IsWeavingRequired; }
		}

		/// <summary>
		/// The type-level around advices (CodeMemberAroundAdvice) that matched this join point.
		/// </summary>
		public ArrayList TypeLevelAroundCrosscuts
		{
			get { return typeLevelAroundCrosscuts; }
		}

		/// <summary>
		/// The local thisJP&lt;n&gt; and its static part. Created once: each CodeThisJoinPoint
		/// takes the next number, and planning and weaving must use the same one.
		/// </summary>
		public CodeThisJoinPoint ThisJoinPoint
		{
			get
			{
				if (thisJoinPoint == null)
					thisJoinPoint = new CodeThisJoinPoint(this);
				return thisJoinPoint;
			}
		}

		/// <summary>
		/// The local that holds the join point's value, thisJP&lt;n&gt;_Result, unique per join
		/// point because nested statement join points declare theirs in nested blocks.
		/// </summary>
		public CodeIdentifierExpression ThisResult
		{
			get
			{
				if (thisResult == null)
					thisResult = new CodeIdentifierExpression(ThisJoinPoint.Name + "_Result");
				return thisResult;
			}
		}

		/// <summary>
		/// The signature passed to JPFactory.MakeSP; none by default.
		/// </summary>
		public virtual CodeExpression Signature
		{
			get { return ASTFactory.NULL; }
		}

		/// <summary>
		/// Build the CodeExpression that represents the target from the join point argument into
		/// the advice method
		/// </summary>
		public virtual CodeExpression MakeArgTarget()
		{
			if (IsStatic)
				return ASTFactory.NULL;
			return ASTFactory.THIS;
		}

		/// <summary>
		/// One identifier per formal parameter, for the arguments of thisJoinPoint; null for an out
		/// parameter, which has no value on entry.
		/// </summary>
		public CodeExpressionCollection MakeArgs()
		{
			CodeExpressionCollection args = new CodeExpressionCollection();
			foreach (CodeParameterDeclarationExpression p in FormalParameters)
			{
				if (p.Direction == FieldDirection.Out)
					args.Add(ASTFactory.NULL);
				else
					args.Add(new CodeIdentifierExpression(p.Name));
			}
			return args;
		}

		/// <summary>
		/// The name of the field that holds the instance-level advice of the given kind, e.g.
		/// ADP_Briraria_Before_N_C_M_EXECUTION. Characters that may not appear in an identifier
		/// become '_'.
		/// </summary>
		public string UniqueEventName(CodeMemberCrosscutKind kind)
		{
			char[] name = ("ADP_Briraria_" + kind + "_" + UniqueName).ToCharArray();
			for (int i = 0; i < name.Length; i++)
				if (!(char.IsLetterOrDigit(name[i]) && name[i] < 128))
					name[i] = '_';
			return new string(name);
		}

		/// <summary>
		/// The method that holds the original code; around advice proceeds into it.
		/// </summary>
		protected virtual string OriginalJPName
		{
			get { return null; }
		}

		/// <summary>
		/// &lt;ReturnType&gt; thisJP&lt;n&gt;_Result = default(&lt;ReturnType&gt;);
		/// </summary>
		protected CodeStatement MakeThisResultDeclarationStatement()
		{
			CodeSnippetExpression init = new CodeSnippetExpression();
			init.Value = "default(" + ReturnType.ToString() + ")";
			return new CodeVariableDeclarationStatement(ReturnType, ThisResult.Identifier, init);
		}

		/// <summary>
		/// Adds to the enclosing type, once per join point, the static thisJPSP&lt;n&gt; field, and
		/// before it the type's JPFactory when the type has none yet. Both go before the type's own
		/// members, since static fields initialise in textual order and the type's own static
		/// initializers may reach woven code.
		/// </summary>
		protected void AddStaticJPInfo()
		{
			if (staticJPInfoAdded)
				return;
			staticJPInfoAdded = true;

			CodeTypeDeclaration ctd = (CodeTypeDeclaration)Parent;

			if (FindMember(ctd, "JPFactory") == null)
				ctd.Members.Insert(0, ASTFactory.MakeJPFactory(ctd));

			ctd.Members.Insert(1, ASTFactory.MakeJPSP(ctd, this));
		}

		/// <summary>
		/// The type-level before advice calls, then the call of the instance-level ones.
		/// </summary>
		protected void AddBeforeAdvices(CodeStatementCollection s)
		{
			if (beforeStatements != null)
				s.AddRange(beforeStatements);

			if (InstanceLevelBefore)
				AddInstanceLevelAdvices(s, CodeMemberCrosscutKind.Before);
		}

		/// <summary>
		/// The type-level after advice calls, then the call of the instance-level ones.
		/// </summary>
		protected void AddAfterAdvices(CodeStatementCollection s)
		{
			if (afterStatements != null)
				s.AddRange(afterStatements);

			if (InstanceLevelAfter)
				AddInstanceLevelAdvices(s, CodeMemberCrosscutKind.After);
		}

		/// <summary>
		/// Declares the ADP field of the instance-level advice of this kind, and calls it when
		/// advice is attached: if (f != null) f.Invoke(thisJP&lt;n&gt;);
		/// </summary>
		private void AddInstanceLevelAdvices(CodeStatementCollection s, CodeMemberCrosscutKind kind)
		{
			string f = DeclareAdviceField(kind, "Briraria.Runtime.ADP");
			CodeBlockStatement call = new CodeBlockStatement();
			call.Block.Add(new CodeExpressionsStatement(new CodeInvocationExpression(new CodeIdentifierExpression(f + ".Invoke"), new CodeIdentifierExpression(ThisJoinPoint.Name))));
			s.Add(new CodeIfStatement(ASTFactory.NotNullCheck(f), call));
		}

		/// <summary>
		/// Runs the around chain once: the type-level around advices, then the instance-level
		/// ones, then the original code (OriginalJPName), and returns its value when the join
		/// point has one.
		/// </summary>
		protected void AddAroundAdvices(CodeStatementCollection s)
		{
			CodeTypeDeclaration ctd = (CodeTypeDeclaration)Parent;
			CodeExpression chain = null;

			foreach (CodeMemberAroundAdvice advice in TypeLevelAroundCrosscuts)
			{
				CodeExpressionCollection args = new CodeExpressionCollection();
				string aspect = ASTFactory.FullName((CodeTypeDeclaration)advice.Parent);
				if (IsStatic)
					args.Add(new CodeIdentifierExpression(aspect + ".AspectOf()"));
				else
					args.Add(new CodeIdentifierExpression(aspect + ".aspectInstance"));
				args.Add(new CodePrimitiveExpression(advice.Name));
				for (int i = 0; i < advice.Parameters.Count; i++)
				{
					args.Add(ASTFactory.MakeSystemGetType(advice.Parameters[i].Type.ToString()));
					args.Add(new CodePrimitiveExpression((int)advice.Binding[i].Binding));
				}
				chain = CombineAround(chain, new CodeInvocationExpression(new CodeIdentifierExpression("Briraria.Runtime.AroundADP.Create"), args));
			}

			if (InstanceLevelAround)
				chain = CombineAround(chain, new CodeIdentifierExpression(DeclareAdviceField(CodeMemberCrosscutKind.Around, "Briraria.Runtime.AroundADP")));

			CodeExpression original;
			if (IsStatic)
				original = new CodeInvocationExpression(new CodeIdentifierExpression("Briraria.Runtime.AroundADP.CreateOriginal"),
					ASTFactory.NULL, new CodeInvocationExpression(new CodeIdentifierExpression("Briraria.Runtime.AroundADP.LookUpType"), new CodePrimitiveExpression(ASTFactory.FullName(ctd))), new CodePrimitiveExpression(OriginalJPName));
			else
				original = new CodeInvocationExpression(new CodeIdentifierExpression("Briraria.Runtime.AroundADP.CreateOriginal"),
					ASTFactory.THIS, new CodeInvocationExpression(new CodeIdentifierExpression(ASTFactory.ReflectiveMethodInType(ctd).Name), new CodeExpression[0]), new CodePrimitiveExpression(OriginalJPName));
			chain = CombineAround(chain, original);

			string name = ThisJoinPoint.Name + "_Around";
			s.Add(new CodeVariableDeclarationStatement(new CodeTypeReference("Briraria.Runtime.AroundADP"), name, chain));

			CodeInvocationExpression invoke = new CodeInvocationExpression(new CodeIdentifierExpression(name + ".Invoke"), new CodeIdentifierExpression(ThisJoinPoint.Name));
			if (IsReturnValueRequired)
			{
				s.Add(new CodeAssignStatement(ThisResult, new CodeCastExpression(ReturnType, invoke)));
				s.Add(new CodeReturnStatement(ThisResult));
			}
			else
				s.Add(new CodeExpressionsStatement(invoke));
		}

		private static CodeExpression CombineAround(CodeExpression chain, CodeExpression next)
		{
			if (chain == null)
				return next;
			return new CodeInvocationExpression(new CodeIdentifierExpression("Briraria.Runtime.AroundADP.Combine"), chain, next);
		}

		/// <summary>
		/// Declares, once, the field that instance-level advice of this kind is attached to
		/// (static for a static join point), and returns its name.
		/// </summary>
		private string DeclareAdviceField(CodeMemberCrosscutKind kind, string type)
		{
			string f = UniqueEventName(kind);
			CodeTypeDeclaration ctd = (CodeTypeDeclaration)Parent;

			if (FindMember(ctd, f) == null)
			{
				if (IsStatic)
					ASTFactory.AddFieldToType(ctd, f, MemberAttributes.Public | MemberAttributes.Static, type);
				else
					ASTFactory.AddFieldToType(ctd, f, MemberAttributes.Public, type);
			}
			return f;
		}

		private static CodeTypeMember FindMember(CodeTypeDeclaration ctd, string name)
		{
			foreach (CodeTypeMember m in ctd.Members)
				if (m.Name == name)
					return m;
			return null;
		}
	}
		
	/// <summary>
	/// A joinpoint that widens for the execution of a method
	/// </summary>
	public class CodeExecutionJoinPoint : CodeJoinPoint
	{
		/// <summary>
		/// The executed method, constructor or type constructor.
		/// </summary>
		protected CodeMemberMethod m;

		/// <summary>
		/// The name of the method that holds the original body, once Weave has made it.
		/// </summary>
		private string originalName;

		/// <summary>
		/// Location must be a CodeMemberMethod, since Weave casts it without a check.
		/// </summary>
		public CodeExecutionJoinPoint(string Name, CodeMemberMethod Location) : base(Name, Location)
		{
			this.m = Location;
			this.ReturnType = m.ReturnType;
			this.FormalParameters.AddRange(m.Parameters);
			// A type constructor may lack the Static flag, yet has no this.
			this.IsStatic = (m.Attributes & MemberAttributes.Static) != 0 || m is CodeTypeConstructor;
			this.IsTargetValid = !this.IsStatic;
		}

		/// <summary>
		/// The name, the kind and the parameter types, so that overloads differ.
		/// </summary>
		public override string UniqueName
		{
			get
			{
				string s = Name + "_" + Kind;
				foreach(CodeParameterDeclarationExpression p in m.Parameters)
				{
					s += "_" + p.Type.ToString();
				}
				return s;
			}
		}

		protected override string OriginalJPName
		{
			get
			{
				return originalName;
			}
		}
		
		public override string LocationName
		{
			get 
			{
				if( Location != null )
				{
					return ((CodeMemberMethod)Location).Name;
				}
				else 
					return "";
			}
		}
		
		public override string Kind
		{
			get 
			{
				return "EXECUTION";
			}
		}
		
		/// <summary>
		/// The body moves to a clone (ASTFactory.MethodClone), and the method becomes
		/// { result; thisJP; try { before; call of the clone, or the around chain } finally {
		/// thisJP with the result; after } }.
		/// </summary>
		public override void Weave()
		{
			// Returns early so that methods without advice are neither cloned nor rewritten.
			if(!IsWeavingRequired)
			{
				return;
			}
			
			CodeMemberMethod clone = ASTFactory.MethodClone(m);
			originalName = clone.Name;
			// MethodClone copies the attributes only, and a type constructor may lack Static.
			if(IsStatic)
			{
				clone.Attributes = clone.Attributes | MemberAttributes.Static;
			}
			
			if(IsReturnValueRequired)
			{
				m.Statements.Add(MakeThisResultDeclarationStatement());
			}
			m.Statements.Add(ThisJoinPoint.Declaration);
			AddStaticJPInfo();
			
			CodeTryStatement t = ASTFactory.TryFinallyStatement();
			
			// Before advice goes inside the try, so the finally block with the after advice still
			// runs if it throws.
			AddBeforeAdvices(t.Block.Block);
			
			if(InstanceLevelAround || TypeLevelAroundCrosscuts.Count > 0)
			{
				AddAroundAdvices(t.Block.Block);
			}
			else
			{
				CodeExpressionCollection args = new CodeExpressionCollection();
				foreach(CodeParameterDeclarationExpression p in m.Parameters)
				{
					if(p.Direction == FieldDirection.In)
						args.Add(new CodeIdentifierExpression(p.Name));
					else
						args.Add(new CodeDirectionExpression(p.Direction, new CodeIdentifierExpression(p.Name)));
				}
				CodeInvocationExpression call = new CodeInvocationExpression(new CodeIdentifierExpression(clone.Name), args);
				
				if(IsReturnValueRequired)
				{
					t.Block.Block.Add(new CodeAssignStatement(ThisResult, call));
					t.Block.Block.Add(new CodeReturnStatement(ThisResult));
				}
				else
				{
					t.Block.Block.Add(new CodeExpressionsStatement(call));
				}
			}
			
			m.Statements.Add(t);
			
			// Rebuilds thisJP with the result, so after advice can see the return value.
			if(afterStatements != null || InstanceLevelAfter)
			{
				t.FinallyBlock.Block.Add(ThisJoinPoint.Assignment);
				AddAfterAdvices(t.FinallyBlock.Block);
			}
		}
		
		/// <summary>
		/// Emits code that, when handlers are attached, invokes only the first delegate in the
		/// invocation list and returns its result.
		/// </summary>
		protected void AddAroundCodeToMember(CodeTypeMember member, string where, CodeStatementCollection Statements)
		{
			CodeTypeDeclaration typeDecl = (CodeTypeDeclaration)(member.Parent);
			//declare the around event
			string s = "ADP_briraria_"+where+"_"+Kind+"_"+ (member.Name.ToString());
			// Fields and other non-method members are treated as void.
			CodeTypeReference ReturnType = new CodeTypeReference("System.Void");
			
			if(member is CodeMemberMethod)
			{
				ReturnType = ((CodeMemberMethod)member).ReturnType;
			}
			
			//add to existing invocation list
			CodeIdentifierExpression eventId = new CodeIdentifierExpression(s);
			CodeExpression condition = new CodeBinaryOperatorExpression(eventId, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null));
			CodeBlockStatement Block = new CodeBlockStatement();
			CodeIfStatement b = new CodeIfStatement(condition, Block);
			Statements.Add(b);

			//get the invocation list
			CodeVariableDeclarationStatement codeVariableDeclarationStatement1 = new CodeVariableDeclarationStatement(new CodeTypeReference("System.Delegate[]"), "InvokeList", new CodeInvocationExpression(new CodeIdentifierExpression(s + ".GetInvocationList"), (CodeExpressionCollection)null));
			Block.Block.Add(codeVariableDeclarationStatement1);
			CodeExpressionCollection codeExpressionCollection1 = new CodeExpressionCollection();
			codeExpressionCollection1.Add(new CodeIdentifierExpression("thisJoin_Point"));
			
			// Void methods use briraria.ADP and a bare return; otherwise briraria.AroundADP is used and its
			// result is cast to the return type.
			if(ReturnType.BaseType == "void" || ReturnType.BaseType == "System.Void")
			{
				CodeInvocationExpression codeInvocationExpression1 = new CodeInvocationExpression(new CodeCastExpression(new CodeTypeReference("briraria.ADP"), new CodeIdentifierExpression("InvokeList[0]")), codeExpressionCollection1);
				Block.Block.Add(new CodeExpressionsStatement(codeInvocationExpression1));
				Block.Block.Add(new CodeReturnStatement(null));
			
				//add the void event
				AddEventToType(typeDecl, s, MemberAttributes.Public, "briraria.ADP");
			}
			else
			{
				CodeInvocationExpression codeInvocationExpression1 = new CodeInvocationExpression(new CodeCastExpression(new CodeTypeReference("briraria.AroundADP"), new CodeIdentifierExpression("InvokeList[0]")), codeExpressionCollection1);
				
				CodeIdentifierExpression thisResultId = new CodeIdentifierExpression("_thisResult");
				
				CodeReturnStatement codeReturnStatement = new CodeReturnStatement(thisResultId); 
				
				Block.Block.Add(new CodeExpressionsStatement(new CodeBinaryOperatorExpression(thisResultId, CodeBinaryOperatorType.Assign, new CodeCastExpression(ReturnType, codeInvocationExpression1))));
				Block.Block.Add(codeReturnStatement);
				
				//add the anyType event
				AddEventToType(typeDecl, s, MemberAttributes.Public, "briraria.AroundADP");			
			}

			//since the underlying event will be null for the around join point, the original method has to be explicitly called in the variable...
			
			if(member is CodeMemberMethod)
			{
				CodeMemberMethod m = (CodeMemberMethod)member;
				AddOriginalMethodCall(m.Name, m.ReturnType, Statements, m.Parameters);
			}
			
			//Add a stub method to return the return result of the underlying event...
			
			CodeMemberMethod m2 = new CodeMemberMethod();
			
			// The added method gets only a name; this code gives it no body and no return type.
			m2.Name = "Around_Closure_briraria_"+where+"_"+Kind+"_"+ (member.Name.ToString());
			typeDecl.Members.Add(m2);
		}
		
		private void CloneMethod()
		{
			CodeMemberMethod _Clone = new CodeMemberMethod();
			// The clone's name must match the one AddOriginalMethodCall builds: "Foo" becomes
			// "Foo_briraria_Original".
			_Clone.Name = ((CodeMemberMethod)Location).Name.ToString() + "_briraria_Original";
			_Clone.Attributes = ((CodeMemberMethod)Location).Attributes;
			// Shares the custom attribute collection itself, not a copy.
			_Clone.CustomAttributes = ((CodeMemberMethod)Location).CustomAttributes;
			
			foreach(CodeParameterDeclarationExpression par in ((CodeMemberMethod)Location).Parameters)
			{
				_Clone.Parameters.Add(par);
			}
			
			_Clone.ReturnType = ((CodeMemberMethod)Location).ReturnType;
			
			foreach(CodeAttributeDeclaration attr in ((CodeMemberMethod)Location).ReturnTypeCustomAttributes)
			{
				_Clone.ReturnTypeCustomAttributes.Add(attr);
			}
			
			// The statement objects move to the clone, and their Parent points at it; the Clear
			// further down removes them from the wrapper.
			foreach(CodeStatement stm in ((CodeMemberMethod)Location).Statements)
			{
				stm.Parent = _Clone;
				_Clone.Statements.Add(stm);				
			}
			
			((CodeTypeDeclaration)((CodeMemberMethod)Location).Parent).Members.Add(_Clone);
			
			((CodeMemberMethod)Location).Statements.Clear();
		}
		
		private void AddThisJoinPoint(CodeTypeReference ReturnType, CodeStatementCollection Statements, CodeParameterDeclarationExpressionCollection Parameters)
		{
			// Gives _thisResult an initial value by matching type names; an array starts as null,
			// declared with its whole type.
			if(ReturnType.ArrayRank > 0)
			{
				Statements.Add(new CodeSnippetStatement(ReturnType.ToString() + " _thisResult = null;"));
			}
			else if(ReturnType.BaseType == "bool" || ReturnType.BaseType == "System.Boolean")
			{
				Statements.Add(new CodeSnippetStatement(ReturnType.BaseType + " _thisResult = false;"));
			}
			else if(ReturnType.BaseType == "int" || ReturnType.BaseType == "System.Int32" 
			|| ReturnType.BaseType == "sbyte" || ReturnType.BaseType == "System.SByte"
			|| ReturnType.BaseType == "byte" || ReturnType.BaseType == "System.Byte"
			|| ReturnType.BaseType == "short" || ReturnType.BaseType == "System.Int16"
			|| ReturnType.BaseType == "ushort" || ReturnType.BaseType == "System.UInt16"
			|| ReturnType.BaseType == "uint" || ReturnType.BaseType == "System.UInt32"
			|| ReturnType.BaseType == "long" || ReturnType.BaseType == "System.Int64"
			|| ReturnType.BaseType == "ulong" || ReturnType.BaseType == "System.UInt64"
			|| ReturnType.BaseType == "float" || ReturnType.BaseType == "System.Single"
			|| ReturnType.BaseType == "double" || ReturnType.BaseType == "System.Double"
			|| ReturnType.BaseType == "decimal" || ReturnType.BaseType == "System.Decimal")
			{
				Statements.Add(new CodeSnippetStatement(ReturnType.BaseType + " _thisResult = 0;"));
			}
			else if(!(ReturnType.BaseType == "void" || ReturnType.BaseType == "System.Void"))
			{	
				// Void methods get no _thisResult; every other type not listed above, char and
				// structs among them, starts as its default value.
				Statements.Add(new CodeSnippetStatement(ReturnType.BaseType + " _thisResult = default(" + ReturnType.BaseType + ");"));
			}
			
			// Arguments are boxed in parameter order. Example: parameters a and b give "new
			// System.Object[] {a, b}".
			string stm = "briraria.Joinpoint thisJoin_Point = new briraria.Joinpoint(null,this, null, new System.Object[] {";
			
			bool addMoreArgs = false;
			
			foreach(CodeParameterDeclarationExpression p in Parameters)
			{
				stm = stm + p.Name + ", ";
				addMoreArgs = true;
			}
			
			// Removes the trailing ", ", which exists only when at least one parameter was
			// written.
			if(addMoreArgs)
			{
				stm = stm.Remove(stm.Length - 2, 2);
			}
			
			stm += "});";
			
			Statements.Add(new CodeSnippetStatement(stm));
		}
		
		private void ReDefineReflectiveInfo()
		{
			string stm = "thisJoin_Point = new briraria.Joinpoint(null,this, _thisResult, new System.Object[] {";
			
			bool addMoreArgs = false;
			
			// Skipped for void methods, because _thisResult is not declared there.
			if(!(((CodeMemberMethod)Location).ReturnType.BaseType == "void" || ((CodeMemberMethod)Location).ReturnType.BaseType == "System.Void"))
			{
				foreach(CodeParameterDeclarationExpression p in ((CodeMemberMethod)Location).Parameters)
				{
					stm = stm + p.Name + ", ";
					addMoreArgs = true;
				}
				
				if(addMoreArgs)
				{
					stm = stm.Remove(stm.Length - 2, 2);
				}
				
				stm += "});";
				
				((CodeMemberMethod)Location).Statements.Add(new CodeSnippetStatement(stm));
			}
		}
		
		/// <summary>
		/// Example: Foo(a, b) returning int emits "_thisResult = Foo_briraria_Original(a, b);" followed
		/// by "return _thisResult;".
		/// </summary>
		private void AddOriginalMethodCall(string Name, CodeTypeReference ReturnType, CodeStatementCollection Statements, CodeParameterDeclarationExpressionCollection Parameters)
		{
			string stm = Name.ToString() + "_briraria_Original(";
			
			bool addMoreArgs = false;
			
			foreach(CodeParameterDeclarationExpression p in Parameters)
			{
				stm = stm + p.Name + ", ";
				
				addMoreArgs = true;
			}
			
			if(addMoreArgs)
			{
				stm = stm.Remove(stm.Length - 2, 2);
			}
			
			stm += ");";
			
			if(ReturnType.BaseType == "void" || ReturnType.BaseType == "System.Void")
			{
				Statements.Add(new CodeSnippetStatement(stm));
			}
			else
			{
				Statements.Add(new CodeSnippetStatement("_thisResult = " + stm));
				Statements.Add(new CodeSnippetStatement("return _thisResult;"));
			}
		}
	}

	/// <summary>
	/// A join point where the field access is specified
	/// This serves as an abstract class for field get and set joinpoints
	/// </summary>
	public abstract partial class CodeFieldJoinPoint : CodeJoinPoint
	{
		protected CodeStatementCollection Statements;
		
		//this method merges in the code for the field access advices - this is an internal method that removes repetition of code
		protected virtual void WeaveAccessor(CodeStatementCollection Statements)
		{
			//create BeforeBlock
			CodeStatementCollection beforeBlockStms = new CodeStatementCollection();
			
			if(this.beforeStatements != null)
				beforeBlockStms.AddRange(this.beforeStatements);
				
			if(this.InstanceLevelBefore)
			{
				this.AddInstanceLevelCodeToMember(m, "Before", beforeBlockStms);
			}
			
			// The accessor's existing body goes inside the try after the before advice, and the
			// after advice goes in the finally.
			beforeBlockStms.AddRange(Statements);

			//create After Block
			CodeStatementCollection afterBlockStms = new CodeStatementCollection();			

			if(this.afterStatements != null)
				afterBlockStms.AddRange(this.afterStatements);
				
			if(this.InstanceLevelAfter)
			{
				this.AddInstanceLevelCodeToMember(m, "After", afterBlockStms);
			}		
							
			// Clearing is required because the same collection is refilled with the wrapped form
			// below.
			Statements.Clear();
			
			//add the thisjoinpoint object. passing null so it can be instantiated later when the declaration is known
			Statements.Add(new CodeSnippetStatement("briraria.Joinpoint thisJoin_Point = new briraria.Joinpoint(null,this, new System.Object[] {});"));
			
			CodeBlockStatement beforeBlock = new CodeBlockStatement(beforeBlockStms);
			CodeBlockStatement afterBlock = new CodeBlockStatement(afterBlockStms);
			
			// The after block is passed as the finally part, so after advice runs even if the
			// access throws.
			CodeTryStatement t = new CodeTryStatement(beforeBlock, afterBlock);
			Statements.Add(t);
		}
	}
	
	/// <summary>
	/// A join point where a method is to be advised while reading a field
	/// </summary>
	public partial class CodeFieldGetJoinPoint : CodeFieldJoinPoint
	{
	}

	/// <summary>
	/// A join point where a method is to be advised while writing a field
	/// </summary>
	public partial class CodeFieldSetJoinPoint : CodeFieldJoinPoint
	{
	}
}
