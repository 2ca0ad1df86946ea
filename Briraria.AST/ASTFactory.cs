/*
 * Builds and edits nodes of the Briraria code tree. Small static helpers make classes, members,
 * parameters, null checks and default values. Other helpers change an existing tree in place:
 * MethodClone and FieldClone move a method body or a field's storage behind a suffixed name,
 * leaving the original name to carry new code, and ReplaceStatement swaps one statement inside its
 * parent. The FullName overloads walk Parent links upward to build dotted names, and those names
 * feed the generated GetType, LookUpType and event references. AddOverload, MakeJPFactory and
 * MakeJPSP emit calls into Briraria.Runtime, and a static table lets ReflectiveMethodInType add
 * its lookup method only once per declaration object.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using Briraria.Utils;
using Briraria.AST;
using Briraria.AST.Crosscuts.Matching;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Utils;

namespace Briraria.AST
{
	/// <summary>
	/// ASTFactory can build any abstract syntax tree you want.
	/// </summary>
	public sealed class ASTFactory
	{
		/// <summary>
		/// The constructor is private, so the class is used only through its static members.
		/// </summary>
		private ASTFactory()
			{}

		#region Dod Aspects
		// doing stuff for Dod Aspects.
		public static Hashtable ctdMethodTable = new Hashtable();

		#endregion // Dod Aspects.

		/// <summary>
		/// These are single shared node instances, so one object can appear in several places of a
		/// generated tree.
		/// </summary>
		public static readonly CodeIdentifierExpression NULL = new CodeIdentifierExpression("null");
		public static readonly CodeIdentifierExpression THIS = new CodeIdentifierExpression("this");
		public static readonly CodeTypeReference BrirariaJoinpoint = new CodeTypeReference("Briraria.Runtime.IJoinpoint");
		/// <summary>
		/// Rank 1 makes this reference the type System.Object[].
		/// </summary>
		public static readonly CodeTypeReference SystemObjectArray = new CodeTypeReference("System.Object", 1);
		/// <summary>
		/// The parameter is named _this because this is a reserved word in C# and cannot name a
		/// parameter.
		/// </summary>
		public static readonly CodeParameterDeclarationExpression ParamThis = Param("_this", "System.Object");
		public static readonly CodeParameterDeclarationExpression ParamTarget = Param("target", "System.Object");
		public static readonly CodeParameterDeclarationExpression ParamReturnValue = Param("returnValue", "System.Object");
		public static readonly CodeParameterDeclarationExpression ParamArgs = Param("args", "System.Object[]");
		public static readonly CodeParameterDeclarationExpression ParamThisJoinPoint = Param("thisJoinPoint", "Briraria.Runtime.IJoinpoint");
		/// <summary>
		/// Names the static Briraria.Runtime.Factory.MakeJP, which wraps a static part, this,
		/// target, a boxed result and an optional argument array into an IJoinpoint.
		/// </summary>
		public static readonly CodeIdentifierExpression JPFactory_MakeJP = new CodeIdentifierExpression("Briraria.Runtime.Factory.MakeJP");
		
		/// <summary>
		/// Returns a bare class declaration with no members and no parent; the caller adds members
		/// and places it in a namespace.
		/// </summary>
		public static CodeTypeDeclaration MakeClass(string Name, TypeAttributes Attributes)
		{
			CodeTypeDeclaration ctd = new CodeTypeDeclaration();
			ctd.Name = Name;
			ctd.TypeAttributes = Attributes;
			ctd.IsClass = true;
			return ctd;
		}

		/// <summary>
		/// The return type name, such as "void" or "System.Int32", is wrapped in a new
		/// CodeTypeReference, and every entry of Params is appended to the delegate's parameters.
		/// </summary>
		public static CodeTypeDelegate Delegate(string Name, string ReturnType, TypeAttributes Attributes, CodeParameterDeclarationExpressionCollection Params)
		{
			CodeTypeDelegate ctd = new CodeTypeDelegate(Name);
			ctd.ReturnType = new CodeTypeReference(ReturnType);
			ctd.TypeAttributes = Attributes;
			ctd.Parameters.AddRange(Params);
			return ctd;
		}

		/// <summary>
		/// The event is not attached to any type; AddEventToType builds the same node and also adds
		/// it to a declaration.
		/// </summary>
		public static CodeMemberEvent  Event(string name, MemberAttributes atribs, string fieldType)
		{
			CodeMemberEvent memberEvent = new CodeMemberEvent();
			memberEvent.Name = name;
			memberEvent.Type = new CodeTypeReference(fieldType);
			memberEvent.Attributes = atribs;
			return memberEvent;
		}

		/// <summary>
		/// This overload leaves InitExpression unset; the next one is identical except that it sets
		/// the initializer.
		/// </summary>
		public static CodeMemberField Field(string Name, MemberAttributes Attributes, string Type)
		{
			CodeMemberField field = new CodeMemberField();
			field.Name = Name;
			field.Attributes = Attributes;
			field.Type = new CodeTypeReference(Type);
			return field;
		}
		public static CodeMemberField Field(string Name, MemberAttributes Attributes, string Type, CodeExpression init)
		{
			CodeMemberField field = new CodeMemberField();
			field.Name = Name;
			field.Attributes = Attributes;
			field.Type = new CodeTypeReference(Type);
			field.InitExpression = init;
			return field;
		}

		/// <summary>
		/// Same as the overload below, except that the return type is given as a name and wrapped
		/// in a new CodeTypeReference.
		/// </summary>
		public static CodeMemberMethod Method(string Name, string ReturnType, MemberAttributes Attributes)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = Name;
			method.ReturnType = new CodeTypeReference(ReturnType);
			method.Attributes = Attributes;
			return method;
		}

		public static CodeMemberMethod Method(string Name, CodeTypeReference ReturnType, MemberAttributes Attributes)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = Name;
			method.ReturnType = ReturnType;
			method.Attributes = Attributes;
			return method;
		}

		/// <summary>
		/// Returns the type's Briraria_Reflective_Method_In_Type method, creating it and adding it
		/// to ctd on the first call for that declaration object. Later calls find it in the static
		/// ctdMethodTable and return the same node, so repeated weaving of one type adds no
		/// duplicate member.
		/// </summary>
		public static CodeMemberMethod ReflectiveMethodInType(CodeTypeDeclaration ctd)
		{
			CodeMemberMethod method;
			if(ctdMethodTable.Contains(ctd))
				method = ((CodeMemberMethod)ctdMethodTable[ctd]);
			else
			{
				method = new CodeMemberMethod();
				method.Name = "Briraria_Reflective_Method_In_Type";
				method.ReturnType = new CodeTypeReference("System.Type");			
				method.Attributes = MemberAttributes.Family | MemberAttributes.Overloaded;			
				// The body is a single snippet such as return
				// Briraria.Runtime.AroundADP.LookUpType("N.C"); for class C in namespace N. The
				// namespace part appears only if ctd.Parent is already set when this runs.
				method.Statements.Add(new CodeSnippetStatement("return Briraria.Runtime.AroundADP.LookUpType(\"" + FullName(ctd) + "\");"));
				// The method is recorded in the table in the same step that adds it to ctd, so the
				// table and the type's members agree.
				ctdMethodTable.Add(ctd,method);
				ctd.Members.Add(method);
			}
			return method;
		}

		/// <summary>
		/// Moves m's body into a new public method with a suffixed name in the same type, and
		/// returns that clone. m keeps its name, parameters and attributes but ends up with no
		/// statements.
		/// </summary>
		public static CodeMemberMethod MethodClone(CodeMemberMethod m)
		{
			CodeMemberMethod mp = new CodeMemberMethod();

			// For example, a constructor of class C gives
			// C_object_initialization_Briraria_Original, and a method Run gives
			// Run_Briraria_Original.
			if(m is CodeTypeConstructor)
				mp.Name = m.Name.ToString() + "_static_initialization_Briraria_Original";
			else if(m is CodeConstructor)
				mp.Name = m.Name.ToString() + "_object_initialization_Briraria_Original";
			else
				mp.Name = m.Name.ToString() + "_Briraria_Original";

			// Dots in the source name become underscores so the clone is a plain identifier, e.g.
			// "A.B_Briraria_Original" becomes "A_B_Briraria_Original".
			mp.Name = mp.Name.Replace('.','_');
			// Static and other modifiers are copied, then the access bits are replaced, so a
			// protected static method yields a public static clone.
			mp.Attributes = m.Attributes;

			mp.Attributes = MemberAttributesUtil.TurnOffAttribute(mp.Attributes, MemberAttributes.AccessMask); // clear out access
			mp.Attributes = mp.Attributes | MemberAttributes.Public; // add public

			if((m.Attributes & MemberAttributes.Override) == MemberAttributes.Override)
				mp.Attributes = MemberAttributesUtil.TurnOffAttribute(mp.Attributes, MemberAttributes.Override); // clear out override

			// The same parameter objects are added to the clone, so m and the clone share them.
			foreach(CodeParameterDeclarationExpression p in m.Parameters)
				mp.Parameters.Add(p);

			mp.ReturnType = m.ReturnType;
			foreach(CodeAttributeDeclaration rcad in m.ReturnTypeCustomAttributes)
				mp.ReturnTypeCustomAttributes.Add(rcad);

			// Each statement is reparented before being added, so FullName and EnclosingTypeMember
			// called on a moved statement report the clone, not m.
			foreach(CodeStatement s in m.Statements)
			{
				s.Parent = mp;
				mp.Statements.Add(s);
			}

			((CodeTypeDeclaration)m.Parent).Members.Add(mp);
			// m.Parent must be a CodeTypeDeclaration, or the cast in the line above throws
			// InvalidCastException.
			mp.Parent=m.Parent;

			// Clearing happens only after the copy loop has finished, because the loop enumerates
			// m.Statements.
			m.Statements.Clear(); 
			return mp;
		}

		/// <summary>
		/// Renames the field with the "_Briraria_Original" suffix and adds a property under the old name
		/// that reads and writes it; a field that already carries the suffix instead returns the
		/// existing property, or null if none is found.
		/// </summary>
		public static CodeMemberProperty FieldClone(CodeMemberField f)
		{
			CodeMemberProperty p = null;

			// On the first call the field gets a suffixed name, and a new property under the old
			// name takes its place for every reader and writer.
			if(f.Name.EndsWith("_Briraria_Original") == false)
			{
				string orig_name = f.Name;
				f.Name = orig_name + "_Briraria_Original";

				// Volatile is removed because C# allows that modifier only on fields; the field's
				// other attributes carry over to the property.
				p = new CodeMemberProperty(orig_name, f.Type, f.Attributes & ~MemberAttributes.Volatile, true, true, f.Parent, f.SourceLocation);
				p.Comments.AddRange(f.Comments);

				((CodeTypeDeclaration)f.Parent).Members.Add(p);

				// For a field named count, the accessors become count_Briraria_Original = value;
				// and return count_Briraria_Original;.
				CodeIdentifierExpression cie = new CodeIdentifierExpression(f.Name);
				p.SetAccessor.Statements.Add(new CodeAssignStatement(cie, new CodeIdentifierExpression("value")));
				p.GetAccessor.Statements.Add(new CodeReturnStatement(cie));			
			}
			else
			{
				// Strips the suffix to recover the property name, e.g. "count_Briraria_Original"
				// becomes "count".
				string orig_name = f.Name.Remove(f.Name.Length - "_Briraria_Original".Length, "_Briraria_Original".Length);
				// The first member that has the stripped name and is a property wins. If the type
				// has no such property, null is returned.
				foreach(CodeTypeMember m in ((CodeTypeDeclaration)f.Parent).Members)
				{
					if( (m.Name.Equals(orig_name)) && (m is CodeMemberProperty) )
					{
						p = (CodeMemberProperty)m;
						break;
					}
				}
			}
			return p;
		}

		/// <summary>
		/// Builds name != null as a reference-identity comparison; NullCheck below builds name ==
		/// null in the same way.
		/// </summary>
		public static CodeExpression NotNullCheck(string name)
		{
			CodeIdentifierExpression cie = new CodeIdentifierExpression(name);
			return new CodeBinaryOperatorExpression(cie,CodeBinaryOperatorType.IdentityInequality,new CodePrimitiveExpression(null));
		}

		public static CodeExpression NullCheck(string name)
		{
			CodeIdentifierExpression cie = new CodeIdentifierExpression(name);
			return new CodeBinaryOperatorExpression(cie,CodeBinaryOperatorType.IdentityEquality,new CodePrimitiveExpression(null));
		}

		/// <summary>
		/// Returns an if statement on the check with an empty block, which the caller fills.
		/// IfNullCheck below does the same for the null case.
		/// </summary>
		public static CodeIfStatement IfNotNullCheck(string name)
		{
			CodeExpression ce = NotNullCheck(name);
			CodeBlockStatement cbs = new CodeBlockStatement();
			return new CodeIfStatement(ce,cbs);
		}

		public static CodeIfStatement IfNullCheck(string name)
		{
			CodeExpression ce = NullCheck(name);
			CodeBlockStatement cbs = new CodeBlockStatement();
			return new CodeIfStatement(ce,cbs);
		}

		/// <summary>
		/// A parent that is null, or that is not a namespace, sends the lookup to
		/// CodeNamespace.Root, so the namespace is never nested under a type.
		/// </summary>
		public static CodeNamespace Namespace(object parent, string Name)
		{
			if (null != parent && parent is CodeNamespace)
				return ((CodeNamespace)parent).GetNamespace(Name, true);
			else
				return CodeNamespace.Root.GetNamespace(Name, true);
		}

		public static CodeParameterDeclarationExpression Param(string Name, string Type)
		{
			CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression();
			param.Name = Name;
			param.Type = new CodeTypeReference(Type);
			return param;
		}

		/// <summary>
		/// Type stays unset. AddOverload uses this overload to put a bare this into generated
		/// argument lists.
		/// </summary>
		public static CodeParameterDeclarationExpression Param(string Name)
		{
			CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression();
			param.Name = Name;
			return param;
		}

		/// <summary>
		/// Builds a try with empty try and finally blocks and no catch clauses.
		/// </summary>
		public static CodeTryStatement TryFinallyStatement()
		{
			CodeBlockStatement tryBlock = new CodeBlockStatement();
			CodeBlockStatement finallyBlock = new CodeBlockStatement();
			return new CodeTryStatement(tryBlock, finallyBlock);
		}

		/// <summary>
		/// Numeric types give 0, char gives '\0', bool gives false, and any other type name gives null.
		/// </summary>
		public static CodePrimitiveExpression DefaultValue(string type)
		{
			// Type names must match exactly, so "Int32" without "System." falls through to null.
			// Every numeric type shares the same int 0 literal, which means "double" also gets 0.
			if (type == "bool"    || type == "System.Boolean") return new CodePrimitiveExpression(false);
			else if (type == "char"    || type == "System.Char") return new CodePrimitiveExpression('\0');
			else if (type == "int"    || type == "System.Int32"  ||
					 type == "sbyte"  || type == "System.SByte"  ||
					 type == "byte"   || type == "System.Byte"   ||
					 type == "short"  || type == "System.Int16"  ||
					 type == "ushort" || type == "System.UInt16" ||
					 type == "uint"   || type == "System.UInt32" ||
					 type == "long"   || type == "System.Int64"  ||
					 type == "ulong"  || type == "System.UInt64" ||
					 type == "float"  || type == "System.Single" ||					
					 type == "double" || type == "System.Double" ||
					 type == "decimal"|| type == "System.Decimal") return new CodePrimitiveExpression(0);
			
			else return new CodePrimitiveExpression(null);
		}

		#region AddMethodToTypeStuff
		/// <summary>
		/// Unlike Field, this adds the new field to Parent.Members before returning it.
		/// </summary>
		public static CodeMemberField AddFieldToType(CodeTypeDeclaration Parent, string name, MemberAttributes atribs, string fieldType)
		{
			CodeMemberField field = new CodeMemberField();
			field.Name = name;
			field.Type = new CodeTypeReference(fieldType);
			field.Attributes = atribs;
			Parent.Members.Add(field);
			return field;
		}

		public static CodeMemberEvent  AddEventToType(CodeTypeDeclaration Parent, string name, MemberAttributes atribs, string fieldType)
		{
			CodeMemberEvent memberEvent = new CodeMemberEvent();
			memberEvent.Name = name;
			memberEvent.Type = new CodeTypeReference(fieldType);
			memberEvent.Attributes = atribs;
			Parent.Members.Add(memberEvent);
			return memberEvent;
		}

		/// <summary>
		/// The method gets exactly one parameter and no return type. The parameter is wrapped in a
		/// collection only so that AddRange can take it.
		/// </summary>
		public static CodeMemberMethod AddMethodToType(CodeTypeDeclaration Parent, string name, MemberAttributes atribs, CodeParameterDeclarationExpression param)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = name;
			method.Attributes = atribs;

			CodeParameterDeclarationExpressionCollection p = new CodeParameterDeclarationExpressionCollection();
			p.Add(param);			
			method.Parameters.AddRange(p);

			Parent.Members.Add(method);
			return method;
		}
		#endregion

		/// <summary>
		/// Builds the dotted name of member from its Parent chain. Namespace and type-member names
		/// are collected from the innermost outward and then prepended one by one.
		/// </summary>
		public static string FullName(CodeTypeMember member)
			{
			// start the full name...
			StringCollection names = new StringCollection();
	
			// seed the parent name with the parent type/namespace
			CodeObject parent = member.Parent;

			if(parent == null)
				new ArgumentException(" Parent of the " + member + "is Null.");

			// The walk stops at the first parent that is neither a namespace nor a type member.
			// The root namespace contributes no name.
			while (parent != null)
			{
				if (parent is CodeNamespace && parent != CodeNamespace.Root)
				{
					names.Add(((CodeNamespace)parent).Name);
				}
				else if (parent is CodeTypeMember)
				{
					names.Add(((CodeTypeMember)parent).Name);
				}
				else
				{
					break;
				}
			
				// set the next parent...
				parent = parent.Parent;
			}

			string full = member.Name;

			// For member M in class C in namespace N, names is ["C","N"]. The first step gives C.M
			// and the loop then gives N.C.M. Only entries after the first are skipped when they
			// are empty or null.
			if(names.Count >= 1 )
			{
				full = names[0] + "." + full;
				for(int i=1; i < names.Count; i++)
					if(names[i] != "" && names[i] != null) full = names[i] + "." + full;
			}

			return full;		
		}

		/// <summary>
		/// Like the member overload, but it names enclosing control statements by keyword. Other
		/// parents, such as blocks, add nothing, and the walk continues up to the top instead of
		/// stopping there.
		/// </summary>
		public static string FullName(CodeStatement stmt)
		{
			// start the full name...
			StringCollection names = new StringCollection();
	
			// seed the parent name with the parent type/namespace
			CodeObject parent = stmt.Parent;

			if(parent == null)
				new ArgumentException(" Parent of the " + stmt + "is Null.");

			while (parent != null)
			{
				// Unlike the member overload, the root namespace is not excluded here.
				if (parent is CodeNamespace)
				{
					names.Add(((CodeNamespace)parent).Name);
				}
				else if (parent is CodeTypeMember)
				{
					names.Add(((CodeTypeMember)parent).Name);
				}
				else if (parent is CodeIfStatement)
				{
					names.Add("if");
				}
				else if (parent is CodeSwitchSection)
				{
					names.Add("switchsection");
				}
				else if (parent is CodeWhileStatement)
				{
					names.Add("while");
				}
				else if (parent is CodeDoWhileStatement)
				{
					names.Add("dowhile");
				}
				else if (parent is CodeForStatement)
				{
					names.Add("for");
				}
				else if (parent is CodeForEachStatement)
				{
					names.Add("foreach");
				}
				else if (parent is CodeTryStatement)
				{
					names.Add("try");
				}

				// set the next parent...
				parent = parent.Parent;
			}

			// A statement that is not one of the listed control kinds keeps the last segment
			// Bad_Name.
			string full = "Bad_Name";

			if(stmt is CodeIfStatement)
				full = "if";
			if(stmt is CodeSwitchStatement)
				full = "switch";
			if(stmt is CodeWhileStatement)
				full = "while";
			if(stmt is CodeDoWhileStatement)
				full = "dowhile";
			if(stmt is CodeForStatement)
				full = "for";
			if(stmt is CodeForEachStatement)
				full = "foreach";
			if(stmt is CodeTryStatement)
				full = "try";			

			// For an if inside a while in method Run of class C in namespace N, names begins with
			// while, Run, C, N, which gives N.C.Run.while.if.
			if(names.Count >= 1 )
			{
				full = names[0] + "." + full;
				for(int i=1; i < names.Count; i++)
					if(names[i] != "" && names[i] != null) full = names[i] + "." + full;
			}

			return full;		
		}

		/// <summary>
		/// Returns the nearest ancestor of obj that is a CodeTypeMember, or null if the chain ends
		/// first. Type declarations are passed as CodeTypeMember elsewhere in this file, so the
		/// result can be the type itself.
		/// </summary>
		public static CodeTypeMember EnclosingTypeMember(CodeObject obj)
		{
			CodeObject parent = obj.Parent;
			
			while(parent != null)
			{
				if(parent is CodeTypeMember)
					return (CodeTypeMember)parent;

				parent = parent.Parent;
			}	

			if(parent == null)
				new ArgumentException (" There is no enclosing type member of the " + obj.GetType() + ":" + obj + ".");

			return null;
		}

		/// <summary>
		/// Returns the nearest ancestor of obj that is a CodeTypeDeclaration, skipping any methods
		/// or statements in between, or null if there is none.
		/// </summary>
		public static CodeTypeDeclaration EnclosingTypeDeclaration(CodeObject obj)
		{
			CodeObject parent = obj.Parent;
			
			while(parent != null)
			{
				if(parent is CodeTypeDeclaration)
					return (CodeTypeDeclaration)parent;

				parent = parent.Parent;
			}	

			if(parent == null)
				new ArgumentException (" There is no enclosing type declaration of the " + obj.GetType() + ":" + obj + ".");

			return null;
		}

		/// <summary>
		/// Appends catch and the caught type's BaseType to the name of the try statement, giving
		/// for example N.C.Run.try.catch.System.Exception. A clause with no type ends in
		/// catch.Empty. clause.Parent must be a CodeTypeStatement, or the cast throws.
		/// </summary>
		public static string FullName(CatchClause clause)
		{
			if(clause.Args.Type == null)
				return FullName((CodeTryStatement)clause.Parent) + ".catch.Empty";
			return FullName((CodeTryStatement)clause.Parent) + ".catch." + clause.Args.Type.BaseType;
		}

		/// <summary>
		/// Adds two public void methods to aspect, named add and remove, each taking an object obj.
		/// For each class in Matches, each method tests obj is T, and inside that test combines or
		/// removes one runtime advice delegate per join point match on that join point's event.
		/// </summary>
		public static void AddOverload(CodeTypeDeclaration aspect, PerClassJoinpointMatchCollection Matches, string add, string remove)
		{
			CodeMemberMethod add_method = ASTFactory.Method(add,"void",MemberAttributes.Public);
			add_method.Parameters.Add(ASTFactory.Param("obj","System.Object"));
			aspect.Members.Add(add_method);

			CodeMemberMethod remove_method = ASTFactory.Method(remove,"void",MemberAttributes.Public);
			remove_method.Parameters.Add(ASTFactory.Param("obj","System.Object"));
			aspect.Members.Add(remove_method);

			CodeIdentifierExpression obj = new CodeIdentifierExpression("obj");

			CodeExpression ce = new CodeBinaryOperatorExpression(obj,CodeBinaryOperatorType.IdentityEquality,new CodePrimitiveExpression(null));
			// The same if statement object is placed in both methods, so each one starts with if
			// (obj == null) return;.
			CodeIfStatement cs = new CodeIfStatement(ce,new CodeReturnStatement(null));

			add_method.Statements.Add(cs);
			remove_method.Statements.Add(cs);

			//statements for "add"
			foreach(PerClassJoinPointMatch m in Matches)
			{
				// Throws ArgumentException as soon as a match's parent is not a type declaration.
				if(!(m.Parent is CodeTypeDeclaration))
					throw new ArgumentException(" AddOverload : Illegal parent " + m.Parent + " in per class join point match");

				// The type test and the cast use the class's simple Name, not its FullName.
				CodeTypeReference type = new CodeTypeReference(((CodeTypeDeclaration)m.Parent).Name);
				CodeExpression type_test = new CodeRelationalExpression(CodeRelationalExpressionType.IS,obj,type);

				CodeBlockStatement add_block = new CodeBlockStatement();
				CodeBlockStatement remove_block = new CodeBlockStatement();

				add_method.Statements.Add(new CodeIfStatement(type_test,add_block));

				remove_method.Statements.Add(new CodeIfStatement(type_test,remove_block));

				// One shared declaration, T casted_obj = (T)obj;, opens both the add block and the
				// remove block.
				CodeVariableDeclarationStatement vd = 
					new CodeVariableDeclarationStatement(
					type,
					"casted_obj",
					new CodeCastExpression(type,obj)
					);

				add_block.Block.Add(vd);
				remove_block.Block.Add(vd);

				foreach(IJoinPointMatch jpm in m.Matches)
				{
					CodeIdentifierExpression obj_event = new CodeIdentifierExpression("");

					string event_name = jpm.JoinPoint.UniqueEventName(jpm.MatchKind);
					// A static join point reaches its event through the full name of the join
					// point's parent. This works only when the join point's location is a type
					// member; otherwise it throws NotImplementedException. An instance join point
					// uses casted_obj.
					if(jpm.JoinPoint.IsStatic)
					{
						if (jpm.JoinPoint.Location is CodeTypeMember)
							obj_event = new CodeIdentifierExpression(FullName((CodeTypeMember)jpm.JoinPoint.Parent) + "." + event_name);
						else 
							throw new System.NotImplementedException(" Instance-level before advices not yet supported for joinpoint: " +
								jpm.JoinPoint.Kind + ".");
					}
					else
						obj_event = new CodeIdentifierExpression("casted_obj." + event_name);

					// Without match parameters, the argument list to Create is just this and the
					// match name.
					CodeExpression[] Parameters = new CodeExpression[2];
					if(jpm.MatchParams.Count > 0)
					{
						// For two match parameters, the array holds 6 slots: this, the name, then
						// type 1, binding 1, type 2, binding 2, at indices 2+2i and 3+2i.
						Parameters = new CodeExpression[(jpm.MatchParams.Count + 1)*2];//+1 for "this" in MatchParams, *2 to include type.
						Parameters[0] = Param("this");
						Parameters[1] = new CodePrimitiveExpression(jpm.MatchName);

						CodeIdentifierExpression sys_get_type = new CodeIdentifierExpression("System.Type.GetType");

						for(int i = 0; i < jpm.MatchParams.Count; i++)
						{
							CodeExpression[] TempParameters = new CodeExpression[1];
							string s = jpm.MatchParams[i].Type.ToString();
							// The parameter's type name is resolved relative to the match's class.
							// When a declaration is found, its full dotted name is passed to
							// System.Type.GetType instead of the name as written.
							CodeTypeDeclaration ctd = NameResolver.LookUpName(s, (CodeTypeDeclaration)jpm.MatchParent);
							if(ctd != null)
								s = ASTFactory.FullName(ctd);
							TempParameters[0] = new CodePrimitiveExpression(s);
							Parameters[2+2*i] = new CodeInvocationExpression(sys_get_type, TempParameters);

							// Each binding is emitted as an integer code: THIS 0, TARGET 1, RETURN
							// 2, ARGUMENTS 3, THISJOINPOINT 4, AROUNDPTR 5.
							switch(jpm.MatchBinding[i].Binding)
							{
								case CodeParameterBindingType.THIS:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(0);
									break;
  
								case CodeParameterBindingType.TARGET:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(1);
									break;
  
								case CodeParameterBindingType.RETURN:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(2);
									break;
  
								case CodeParameterBindingType.ARGUMENTS:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(3);
									break;
  
								case CodeParameterBindingType.THISJOINPOINT:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(4);
									break;
  
								case CodeParameterBindingType.AROUNDPTR:
									Parameters[3 + 2*i] = new CodePrimitiveExpression(5);
									break;
							}
						}
					}
					else
					{
						Parameters[0] = Param("this");
						Parameters[1] = new CodePrimitiveExpression(jpm.MatchName);
					}

					CodeIdentifierExpression fun_create = new CodeIdentifierExpression("Briraria.Runtime.ADP.Create");
					CodeIdentifierExpression fun_add = new CodeIdentifierExpression("Briraria.Runtime.ADP.Combine");
					CodeIdentifierExpression fun_remove = new CodeIdentifierExpression("Briraria.Runtime.ADP.Remove");


					// Around matches swap all three runtime calls from ADP to AroundADP. Before
					// and after kinds keep ADP.
					if(jpm.MatchKind == CodeMemberCrosscutKind.Around)
					{
						fun_create = new CodeIdentifierExpression("Briraria.Runtime.AroundADP.Create");
						fun_add = new CodeIdentifierExpression("Briraria.Runtime.AroundADP.Combine");
						fun_remove = new CodeIdentifierExpression("Briraria.Runtime.AroundADP.Remove");
					}

					CodeInvocationExpression adp_invoke = new CodeInvocationExpression(fun_create,Parameters);
					CodeExpression[] es = new CodeExpression[2];
					es[0] = obj_event;
					es[1] = adp_invoke;

					// Combine and Remove receive the same argument array: the event, and a freshly
					// created advice delegate.
					CodeInvocationExpression add_invoke = new CodeInvocationExpression(fun_add,es);
					CodeInvocationExpression remove_invoke = new CodeInvocationExpression(fun_remove,es);

					// This produces statements of the form event = ADP.Combine(event,
					// ADP.Create(this, "name", ...)), and the same with Remove.
					CodeExpressionsStatement add_stmt = new CodeExpressionsStatement
						(new CodeBinaryOperatorExpression(obj_event,CodeBinaryOperatorType.Assign,add_invoke));

					CodeExpressionsStatement remove_stmt = new CodeExpressionsStatement
						(new CodeBinaryOperatorExpression(obj_event,CodeBinaryOperatorType.Assign,remove_invoke));

					// Static events are hooked in every constructor of the aspect and unhooked in
					// its destructor. Instance events are hooked only inside the add and remove
					// type-test blocks.
					if(jpm.JoinPoint.IsStatic)
					{
						ASTFactory.AddStatementToConstructors(aspect,add_stmt);
						ASTFactory.AddStatementToDefaultDestructor(aspect,remove_stmt);
					}

					else 
					{
						add_block.Block.Add(add_stmt);
						remove_block.Block.Add(remove_stmt);
					}
				}
					

			}			
		}

		/// <summary>
		/// Builds, without adding it to ctd, a static field of the form JPFactory = new
		/// Briraria.Runtime.Factory("file", System.Type.GetType("N.C")). ctd.SourceLocation must be
		/// set, or reading FileName throws.
		/// </summary>
		public static CodeMemberField MakeJPFactory(CodeTypeDeclaration ctd)
		{
			CodePrimitiveExpression file_name = new CodePrimitiveExpression(ctd.SourceLocation.FileName);

			CodeExpression[] exprs = new CodeExpression[]{
				file_name,
				MakeSystemGetType(ASTFactory.FullName(ctd))
			};

			CodeObjectCreateExpression exp = new CodeObjectCreateExpression("Briraria.Runtime.Factory",exprs);

			CodeMemberField f = ASTFactory.Field("JPFactory",MemberAttributes.Static,"Briraria.Runtime.Factory",
				exp);

			return f;
		}

		public static string ConvertToTypeAttributes(MemberAttributes atrib)
		{
			return "System.Reflection.TypeAttributes.Public";
		}

		/// <summary>
		/// Builds the expression System.Type.GetType("name") from the given name.
		/// </summary>
		public static CodeInvocationExpression MakeSystemGetType(string type_name)
		{
			CodeExpression[] exprs = new CodeExpression[]{
				new CodePrimitiveExpression(type_name)
														 };

			return new CodeInvocationExpression(new CodeIdentifierExpression("System.Type.GetType"),exprs);
		}

		/// <summary>
		/// Builds a static IStaticPart field, named by the join point's JPStaticPartName, that is
		/// initialized with JPFactory.MakeSP(kind, signature, line).
		/// </summary>
		public static CodeMemberField MakeJPSP(CodeTypeDeclaration ctd, CodeJoinPoint jp)
				{
					CodeExpression[] exprs = new CodeExpression[]{
																		 new CodePrimitiveExpression(jp.Kind),
																		 jp.Signature,
																		 new CodePrimitiveExpression(jp.Location.SourceLocation.LineNumber)
																	 };

					// JPFactory is referred to by its simple name, so the woven type must also
					// hold the field built by MakeJPFactory, which is declared earlier in the
					// type.
					CodeInvocationExpression  exp = new CodeInvocationExpression(new CodeIdentifierExpression("JPFactory.MakeSP"),exprs);
					CodeMemberField f = ASTFactory.Field(jp.ThisJoinPoint.JPStaticPartName,MemberAttributes.Static,"Briraria.Runtime.IStaticPart",
									exp);
					return f;

				}


				/// <summary>
				/// Appends stmt to the parameterless constructor of ctd, adding a new one if there
				/// is none. It also appends stmt to each constructor that has parameters and no
				/// chained arguments.
				/// </summary>
				public static void AddStatementToConstructors(CodeTypeDeclaration ctd,CodeStatement stmt)
				{
					bool hasDefaultConstructor = false;
					CodeConstructor c = new CodeConstructor(ctd);

					foreach(CodeTypeMember m in ctd.Members)
						if(m is CodeConstructor)
						{
							CodeConstructor con = (CodeConstructor)m;
							// If several parameterless constructors exist, the last one found is
							// the one that receives stmt.
							if(con.Parameters.Count == 0)
							{
								hasDefaultConstructor = true; 
								c = con;
							}
							else if(con.ChainedConstructorArgs.Count == 0)
							{
								con.Statements.Add(stmt);
							}

						}

					if(!hasDefaultConstructor)
					{
						ctd.Members.Add(c);
						c.Statements.Add(stmt);
					}
					else
						c.Statements.Add(stmt);						
				}

				/// <summary>
				/// Appends stmt to the first parameterless destructor of ctd, adding a new
				/// destructor first if none is found.
				/// </summary>
				public static void AddStatementToDefaultDestructor(CodeTypeDeclaration ctd,CodeStatement stmt)
				{
					bool hasDefaultDestructor = false;
					CodeDestructor d = new CodeDestructor(ctd);

					foreach(CodeTypeMember m in ctd.Members)
						if(m is CodeDestructor)
						{
							CodeDestructor des = (CodeDestructor)m;
							if(des.Parameters.Count == 0)
							{
								hasDefaultDestructor = true; 
								d = des;
								break;
							}
						}

					if(!hasDefaultDestructor)
						ctd.Members.Add(d);

					d.Statements.Add(stmt);
				}

				/// <summary>
				/// Replaces stmt with replacement inside parent. Statement lists keep their
				/// position, and single embedded slots are reassigned. A parent of any other kind
				/// leaves the tree unchanged.
				/// </summary>
				public static void ReplaceStatement(object parent, CodeStatement stmt, CodeStatement replacement)
				{
					if(parent is CodeMemberMethod)
					{
						CodeStatementCollection stmts = ((CodeMemberMethod)parent).Statements;
						// The replacement is inserted at stmt's index before stmt is removed, so
						// the replacement takes exactly the old position.
						int pos = stmts.IndexOf(stmt);
						stmts.Insert(pos,replacement);
						stmts.Remove(stmt);
					}
					else if(parent is CodeBlockStatement)
					{
						CodeStatementCollection stmts = ((CodeBlockStatement)parent).Block;
						int pos = stmts.IndexOf(stmt);
						stmts.Insert(pos,replacement);
						stmts.Remove(stmt);
					}
					else if(parent is CodeSwitchSection)
					{
						CodeStatementCollection stmts = ((CodeSwitchSection)parent).StatementCollection;
						int pos = stmts.IndexOf(stmt);
						stmts.Insert(pos,replacement);
						stmts.Remove(stmt);
					}
					else if(parent is CodeStatementCollection)
					{
						CodeStatementCollection stmts = (CodeStatementCollection) parent;
						int pos = stmts.IndexOf(stmt);
						stmts.Insert(pos,replacement);
						stmts.Remove(stmt);
					}
					else if(replacement is CodeEmbeddedStatement)
					{
						// A slot changes only when replacement is a CodeEmbeddedStatement and stmt
						// is the very object already in that slot; otherwise nothing changes.
						CodeEmbeddedStatement emb_replacement = (CodeEmbeddedStatement)replacement;
						if(parent is CodeIfStatement)
						{
							CodeIfStatement p = (CodeIfStatement)parent;
							if(p.TrueStatements == stmt) p.TrueStatements = emb_replacement;
							else if(p.FalseStatements == stmt) p.FalseStatements = emb_replacement;
						}
						else if(parent is CodeWhileStatement)
						{
							CodeWhileStatement p = (CodeWhileStatement)parent;
							if((p.Statement) == stmt) p.Statement = emb_replacement;
						}
						else if(parent is CodeDoWhileStatement)
						{
							CodeDoWhileStatement p = (CodeDoWhileStatement)parent;
							if((p.Statement) == stmt) p.Statement = emb_replacement;
						}
						else if(parent is CodeForStatement)
						{
							CodeForStatement p = (CodeForStatement)parent;
							if((p.Statements) == stmt) p.Statements = emb_replacement;
						}
						else if(parent is CodeForEachStatement)
						{
							CodeForEachStatement p = (CodeForEachStatement)parent;
							if((p.Statements) == stmt) p.Statements = emb_replacement;
						}
					}
				}

	}
}
