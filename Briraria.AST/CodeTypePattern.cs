using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	/// <summary>
	/// A dotted type name pattern. It matches a join point by the full name of the type that
	/// encloses it.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeTypePattern : CodePattern
	{
		public CodeTypePattern(StringCollection Pattern)
		{
			this.Pattern = Pattern;
		}

		public override bool Match(CodeJoinPoint jp)
		{
			if (!(jp.Parent is CodeTypeMember))
				return false;

			return MatchPattern(Pattern, ASTFactory.FullName((CodeTypeMember)jp.Parent));
		}

		public override bool Match(CodeJoinPoint jp, CodePointcutDesignator pcd)
		{
			return Match(jp);
		}
	}
}
