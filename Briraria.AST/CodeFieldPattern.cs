/*
 * Matches a field join point when its name fits the inherited name pattern and, unless the type is
 * "any", the field's declared type has the same BaseType; the fget and fset designators pass only
 * field join points here.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
using System.Collections.Specialized;
namespace Briraria.AST
{
	[Serializable ]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeFieldPattern:CodePattern
	{
		public string qualified_identifier;
		/// <summary>
		/// Must be non-null, since Match reads its BaseType on every call.
		/// </summary>
		public CodeTypeReference type;

		public CodeFieldPattern(
			StringCollection Pattern,
			CodeTypeReference type
			)
		{
			this.Pattern = Pattern;
			this.type = type;
		}
		public override bool Match(CodeJoinPoint JP)
		{
			// Location must be a CodeMemberField or the cast throws. "any" skips the type check;
			// otherwise the BaseType names must match exactly.
			CodeMemberField f=(CodeMemberField)JP.Location;
			if(type.BaseType == "any")
			{
				if(MatchPattern(this.Pattern,JP.Name))
				{
					return true;
				}
			}
			else if(type.BaseType == f.Type.BaseType)
			{
					if(MatchPattern(this.Pattern,JP.Name))
					{
						return true;
					}
			}
			return false;
		}
		/// <summary>
		/// The designator argument is ignored; this gives the same result as Match(JP).
		/// </summary>
		public override bool Match(CodeJoinPoint JP, CodePointcutDesignator pcd)
		{
			return Match(JP);
		}
	}
}
