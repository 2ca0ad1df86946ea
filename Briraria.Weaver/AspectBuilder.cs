namespace Briraria.Weaver
{
	using System;
	using System.Collections;
	using Briraria.AST;
	using Briraria.AST.Crosscuts.JoinPoints;
	using Briraria.AST.Crosscuts.Matching;
	using Briraria.Analysis;
	using Briraria.Utils;

	/// <summary>
	/// Fourth pass (types only): plans each type's advice and bindings against the join points of
	/// the third pass and turns aspects into printable classes. Instance-level matches get the
	/// addObject and removeObject methods that attach them to one object; a type-level aspect gets
	/// the aspectInstance field and the AspectOf() method its woven calls go through.
	/// </summary>
	public class AspectBuilder : CompilerPass
	{
		public CodeJoinPointCollection JoinPointCollection;

		public AspectBuilder(CodeJoinPointCollection JoinPointCollection)
		{
			this.JoinPointCollection = JoinPointCollection;
		}

		/// <summary>
		/// An aspect is announced as an aspect and then as a type; only the second is heard, so each
		/// type is built once.
		/// </summary>
		protected override void RegisterCallBacks()
		{
			ASTAnnouncer.CodeTypeDeclarationVisited += new EventHandler(BuildType);
		}

		protected override void UnRegisterCallBacks()
		{
			ASTAnnouncer.CodeTypeDeclarationVisited -= new EventHandler(BuildType);
		}

		private void BuildType(Object o, EventArgs e)
		{
			CodeTypeDeclaration ctd = (CodeTypeDeclaration)o;

			// Roles are not printed, so their members move onto the type before planning.
			HoistRoles(ctd, ctd.Members);

			PerClassJoinpointMatchCollection set = new PerClassJoinpointMatchCollection();
			bool typeLevelBinding = false;
			foreach(CodeTypeMember member in new ArrayList(ctd.Members))
			{
				if(member is CodeMemberAdvice)
					((CodeMemberAdvice)member).Plan(JoinPointCollection, set);
				else if(member is CodeMemberBinding)
				{
					((CodeMemberBinding)member).Plan(JoinPointCollection, set);
					if((member.Attributes & MemberAttributes.InstanceLevel) == 0)
						typeLevelBinding = true;
				}
			}

			if(set.Count > 0 && Report.Errors.Count == 0)
				ASTFactory.AddOverload(ctd, set, "addObject", "removeObject");

			// An instance-level aspect is hooked up by its constructors, so it gets no automatic
			// instance. A type-level binding calls its type's aspectInstance, aspect or not.
			if(ctd is CodeAspectDeclaration)
			{
				if((ctd.Attributes & MemberAttributes.InstanceLevel) == 0)
					AddAspectInstance(ctd);
				ctd.IsClass = true;
			}
			else if(typeLevelBinding)
				AddAspectInstance(ctd);
		}

		/// <summary>
		/// Adds the members of each role, and of the roles nested in it, to the type.
		/// </summary>
		private void HoistRoles(CodeTypeDeclaration ctd, CodeTypeMemberCollection members)
		{
			foreach(CodeTypeMember member in new ArrayList(members))
			{
				if(!(member is CodeMemberRole))
					continue;

				foreach(CodeTypeMember roleMember in ((CodeMemberRole)member).Members)
				{
					if(!(roleMember is CodeMemberRole))
					{
						roleMember.Parent = ctd;
						ctd.Members.Add(roleMember);
					}
				}
				HoistRoles(ctd, ((CodeMemberRole)member).Members);
			}
		}

		/// <summary>
		/// public static T aspectInstance = new T(); public static T AspectOf() { return aspectInstance; }
		/// </summary>
		private void AddAspectInstance(CodeTypeDeclaration ctd)
		{
			string name = ASTFactory.FullName(ctd);

			ctd.Members.Add(ASTFactory.Field("aspectInstance", MemberAttributes.Public | MemberAttributes.Static, name,
				new CodeObjectCreateExpression(name, new CodeExpression[0])));

			CodeMemberMethod aspectOf = ASTFactory.Method("AspectOf", name, MemberAttributes.Public | MemberAttributes.Static);
			aspectOf.Statements.Add(new CodeReturnStatement(new CodeIdentifierExpression("aspectInstance")));
			ctd.Members.Add(aspectOf);
		}
	}
}
