/*
 * Matches a method by its attributes, return type and name. Both single-item Match overloads first
 * compare attributes and return type in MatchMethodDetails, then test the name pattern with the
 * inherited MatchPattern: against the join point's Name for a join point, or against a dotted name
 * built from the Parent chain for a bare method.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
using System.Collections.Specialized;

namespace Briraria.AST
{
	[Serializable ]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeMethodPattern :CodePattern
	{
		public MemberAttributes memberattributes;
		public CodeTypeReference ReturnType;
		private CodeParameterDeclarationExpressionCollection parameters;


		public virtual CodeParameterDeclarationExpressionCollection Params
		{
			get
			{
				return parameters;
			}
			set
			{
				parameters = value;
			}
		}
				
		public CodeMethodPattern(
			MemberAttributes attributes, 
			CodeTypeReference ReturnType,
			StringCollection Pattern,
			CodeParameterDeclarationExpressionCollection parameters
			)
		{
			memberattributes = attributes;
			this.ReturnType = ReturnType;
			this.Pattern = Pattern;
			this.parameters = parameters;
		}
		public override bool Match(CodeJoinPoint jp)
		{
			// The cast requires Location to be a CodeMemberMethod; any other location throws
			// InvalidCastException.
			CodeMemberMethod method = (CodeMemberMethod)jp.Location;
			//Check the method details
			if(!MatchMethodDetails(method))
			{
				return false;
			}
			//Check the method name pattern
			return MatchPattern(Pattern, jp.Name);
		}
		/// <summary>
		/// The designator argument is ignored.
		/// </summary>
		public override bool Match(CodeJoinPoint jp, CodePointcutDesignator pcd)
		{
			return Match(jp);
		}
		/// <summary>
		/// An alternate method that will match this pointcut design 
		/// against a method.
		/// </summary>
		public virtual bool Match(CodeMemberMethod m)
		{
			//Check the method details
			if(!MatchMethodDetails(m))
			{
				return false;
			}
			//Check the method name pattern
			return MatchPattern(Pattern, this.FullName(m));
		}
		private bool MatchMethodDetails(CodeMemberMethod m)
		{
			// Zero attributes act as a wildcard; otherwise the whole attribute value must be
			// equal, not merely overlap.
			if(this.memberattributes!=0)
			{
				if(m.Attributes!=this.memberattributes)
				{
					return false;
				}
			}
			// A return type named "any" matches every method; otherwise only the BaseType names
			// are compared.
			if(this.ReturnType.BaseType != "any")
			{
				if(this.ReturnType.BaseType != m.ReturnType.BaseType)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Collects namespace and type names walking up Parent, then prefixes them outward: member
		/// M in type T in namespace N gives N.T.M. The walk stops at the first parent of any other
		/// kind.
		/// </summary>
		private string FullName(CodeTypeMember member)
		{
			StringCollection sc = new StringCollection();
			CodeObject parent = member.Parent;
			while(parent!=null)
			{
				if(parent is CodeNamespace)
				{
					sc.Add( ((CodeNamespace)parent).Name );
				}
				else if (parent is CodeTypeMember)
				{
					sc.Add( ((CodeTypeMember)parent).Name);
				}
				else
				{
					break;
				}
				parent = parent.Parent;
			}
			string name = member.Name;
			if(sc.Count>=1)
			{
				name = sc[0]+"."+name;
				for(int i =1;i< sc.Count;i++)
				{
					// Empty or null outer names are skipped, so a nameless namespace adds no
					// leading dot; the nearest parent is prefixed even if empty.
					if(sc[i]!="" && sc[i]!=null)
					{
						name = sc[i]+"."+name;
					}
				}
			}
			return name;		
		}		
	}
}
