using System;
using System.Runtime.InteropServices;

namespace Briraria.AST.Crosscuts.JoinPoints
{
	/// <summary>
	/// Base for join points. Advice lists are created lazily, so a null list means no advice of
	/// that kind has been added.
	/// </summary>
	public abstract class CodeJoinPoint : CodeObject
	{	
		/// <summary>
		/// The name of the joinpoint with its Kind appended
		/// </summary>
		private string _Name;
		
		/// <summary>
		/// Not read anywhere in this file.
		/// </summary>
		public string Parent;

		/// <summary>
		/// The constructor to initialize the flow of the joinpoint
		/// </summary>
		public CodeJoinPoint() : base() 
		{
			// Flow is zero for every new join point; nothing in this file changes it.
			Flow = 0;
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
		/// Returns the stored name with the Kind suffix still on it.
		/// </summary>
		public string UniqueName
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
				return beforeStatements != null || afterStatements != null || aroundStatements != null || InstanceLevelBefore || InstanceLevelAfter || InstanceLevelAround;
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
			// Expects the member's UserData["Parent"] to hold its declaring type; the cast throws
			// otherwise.
			CodeTypeDeclaration typeDecl = (CodeTypeDeclaration)(member.UserData["Parent"]);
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
		protected string TrimName(string s1, string s2)
		{
			//check for Zero Length, If Zero Length then return because it was a join point specification that matched all names
			if(s2.Length == 0)
			{
				// An empty suffix means the specification matched every name, so the name is
				// returned whole.
				return s1;
			}
			
			// A name shorter than the suffix cannot end with it, so an empty string is returned.
			if(s1.Length < s2.Length)
				return "";
			
			// Removes the last s2.Length characters without checking that they equal s2; "FooFGET"
			// with "FGET" gives "Foo".
			return s1.Remove(s1.Length - s2.Length, s2.Length);
		}
	}
		
	/// <summary>
	/// A joinpoint that widens for the execution of a method
	/// </summary>
	public class CodeExecutionJoinPoint : CodeJoinPoint
	{
		/// <summary>
		/// Location must be a CodeMemberMethod, since Weave casts it without a check.
		/// </summary>
		public CodeExecutionJoinPoint(string Name, CodeMemberMethod Location) : base()
		{
			this.Name = Name;
			this.Location = Location;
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
		
		public override void Weave()
		{
			// Returns early so that methods without advice are neither cloned nor rewritten.
			if(!IsWeavingRequired)
			{
				return;
			}
			
			//first clone the method and hence make a copy of the original method
			//and add a stub of the method that calls the clone method
			CloneMethod();
			
			// Declares _thisResult and thisJoin_Point first, so both are in scope for the try and
			// finally blocks written below.
			AddThisJoinPoint(((CodeMemberMethod)Location).ReturnType, ((CodeMemberMethod)Location).Statements, ((CodeMemberMethod)Location).Parameters);
			
			((CodeMemberMethod)Location).Statements.Add(new CodeSnippetStatement("try {"));
			
			// Before advice goes inside the try, so the finally block with the after advice still
			// runs if it throws.
			if(this.beforeStatements != null)
				((CodeMemberMethod)Location).Statements.AddRange(this.beforeStatements);
			
			if(this.InstanceLevelBefore)
			{
				this.AddInstanceLevelCodeToMember((CodeMemberMethod)Location, "Before", ((CodeMemberMethod)Location).Statements);
			}
			
			// Around advice replaces the direct call to the clone; AddAroundCodeToMember makes its
			// own call to the original.
			if(this.InstanceLevelAround)
			{
				this.AddAroundCodeToMember((CodeMemberMethod)Location, "Around", ((CodeMemberMethod)Location).Statements);
			}
			else
			{
				this.AddOriginalMethodCall(((CodeMemberMethod)Location).Name, ((CodeMemberMethod)Location).ReturnType, ((CodeMemberMethod)Location).Statements, ((CodeMemberMethod)Location).Parameters);
			}

			((CodeMemberMethod)Location).Statements.Add(new CodeSnippetStatement("} finally {"));

			// Rebuilds thisJoin_Point with _thisResult, so after advice can see the return value;
			// this is done only for non-void methods.
			ReDefineReflectiveInfo();
			
			if(this.afterStatements != null)
				((CodeMemberMethod)Location).Statements.AddRange(this.afterStatements);

			if(this.InstanceLevelAfter)
			{
				this.AddInstanceLevelCodeToMember((CodeMemberMethod)Location, "After", ((CodeMemberMethod)Location).Statements);
			}

			((CodeMemberMethod)Location).Statements.Add(new CodeSnippetStatement("}"));
		}
		
		/// <summary>
		/// Emits code that, when handlers are attached, invokes only the first delegate in the
		/// invocation list and returns its result.
		/// </summary>
		protected void AddAroundCodeToMember(CodeTypeMember member, string where, CodeStatementCollection Statements)
		{
			CodeTypeDeclaration typeDecl = (CodeTypeDeclaration)(member.UserData["Parent"]);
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
			CodeVariableDeclarationStatement codeVariableDeclarationStatement1 = new CodeVariableDeclarationStatement(new CodeTypeReference("System.Delegate[]"), "InvokeList", new CodeInvocationExpression(new CodeIdentifierExpression(s + ".GetInvocationList"), null));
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
				stm.UserData["Parent"] = _Clone;
				_Clone.Statements.Add(stm);				
			}
			
			((CodeTypeDeclaration)((CodeMemberMethod)Location).UserData["Parent"]).Members.Add(_Clone);
			
			((CodeMemberMethod)Location).Statements.Clear();
		}
		
		private void AddThisJoinPoint(CodeTypeReference ReturnType, CodeStatementCollection Statements, CodeParameterDeclarationExpressionCollection Parameters)
		{
			// Gives _thisResult an initial value by matching type names; array and generic types
			// fall into the null branch.
			if(ReturnType.BaseType == "bool" || ReturnType.BaseType == "System.Boolean")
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
			|| ReturnType.BaseType == "char" || ReturnType.BaseType == "System.Char"
			|| ReturnType.BaseType == "float" || ReturnType.BaseType == "System.Single"
			|| ReturnType.BaseType == "double" || ReturnType.BaseType == "System.Double"
			|| ReturnType.BaseType == "decimal" || ReturnType.BaseType == "System.Decimal")
			{
				Statements.Add(new CodeSnippetStatement(ReturnType.BaseType + " _thisResult = 0;"));
			}
			else if(!(ReturnType.BaseType == "void" || ReturnType.BaseType == "System.Void"))
			{	
				// Void methods get no _thisResult; every other type not listed above starts as
				// null.
				Statements.Add(new CodeSnippetStatement(ReturnType.BaseType + " _thisResult = null;"));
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
	public abstract class CodeFieldJoinPoint : CodeJoinPoint
	{
		/// <summary>
		/// The accessor property; Weave sets it, either by creating it or by finding the existing
		/// one.
		/// </summary>
		protected CodeMemberProperty m;		
		protected CodeStatementCollection Statements;
		
		/// <summary>
		/// Location must be a CodeMemberField, since it is cast without a check.
		/// </summary>
		public CodeFieldJoinPoint(string Name, CodeMemberField Location) : base()
		{
			this.Name = Name;
			this.Location = Location;
		}
		
		public override string LocationName
		{
			get 
			{
				if( Location != null )
				{
					return ((CodeMemberField)Location).Name.ToString();
				}
				else 
					return "";
			}
		}
		
		public override void Weave()
		{
			// The first join point on a field renames it and adds the property; later ones see the
			// suffix and reuse that property.
			if(!LocationName.EndsWith("_briraria_Original"))
			{
				string s = LocationName;
				
				((CodeMemberField)Location).Name = s + "_briraria_Original";
				
				//create the accessor method
				m = new CodeMemberProperty();
				
				// The property takes the field's original name, so code that used the field now
				// goes through the property.
				m.Name = s;
				
				m.Type = ((CodeMemberField)Location).Type;
				m.Attributes = ((CodeMemberField)Location).Attributes;
				m.HasSet = true;
				m.HasGet = true;
				
				m.UserData["Location"] = ((CodeMemberField)Location).UserData["Location"];
				m.UserData["Parent"] = ((CodeMemberField)Location).UserData["Parent"];
				m.Comments.AddRange(((CodeMemberField)Location).Comments);
				
				((CodeTypeDeclaration)((CodeMemberField)Location).UserData["Parent"]).Members.Add(m);
				// Field.Name now has the _briraria_Original suffix, so the setter writes the renamed
				// field.
				m.SetAccessor.Statements.Add(new CodeSnippetStatement(((CodeMemberField)Location).Name.ToString() + " = value;"));
				// LocationName is read again after the rename, so this returns the renamed field
				// and not the property.
				m.GetAccessor.Statements.Add(new CodeSnippetStatement("return " + LocationName + ";"));				
			}
			else
			{
				// Strips the 13-character "_briraria_Original" suffix to get the property name.
				string s = TrimName(LocationName, "_briraria_Original");
				
				//the accessor sketch exists, get it
				
				foreach(CodeTypeMember mem in ((CodeTypeDeclaration)((CodeMemberField)Location).UserData["Parent"]).Members)
				{
					// m stays as it was if no property of that name exists, and callers then use
					// it unchecked.
					if(mem.Name.Equals(s) && mem is CodeMemberProperty)						
					{
						m = (CodeMemberProperty)mem;
						break;
					}
				}
			}
		}
		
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
	public class CodeFieldGetJoinPoint : CodeFieldJoinPoint
	{
		public CodeFieldGetJoinPoint(string Name, CodeMemberField Location) : base(Name, Location)
		{
		}
		
		public override string Kind
		{
			get 
			{
				return "FGET";
			}
		}
		
		public override void Weave()
		{
			if(!IsWeavingRequired)
			{
				return;
			}
			
			base.Weave();
			
			// Wraps only the getter; a set join point on the same field wraps the setter.
			this.WeaveAccessor(this.m.GetAccessor.Statements);
		}
	}

	/// <summary>
	/// A join point where a method is to be advised while writing a field
	/// </summary>
	public class CodeFieldSetJoinPoint : CodeFieldJoinPoint
	{
		public CodeFieldSetJoinPoint(string Name, CodeMemberField Location) : base(Name, Location)
		{
		}
		
		public override string Kind
		{
			get 
			{
				return "FSET";
			}
		}
		
		public override void Weave()
		{
			if(!IsWeavingRequired)
			{
				return;
			}
			base.Weave();
			
			// Requires base.Weave to have set m; the setter's body ends up inside the try.
			this.WeaveAccessor(this.m.SetAccessor.Statements);			
		}
	}
}
