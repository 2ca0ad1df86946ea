using System;
using System.Collections.Specialized;

namespace Briraria.AST
{
	[Serializable ]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class CodePattern:CodeObject
	{
		
		/// <summary>
		/// Each string element is an hierarchical name ordered from right to
		/// left. 
		/// 
		/// e.g System.Console.WriteLine would be represented as System Console WriteLine.
		/// </summary>
		public StringCollection Pattern;

		public abstract bool Match(CodeJoinPoint jp);

		/// <summary>
		/// Matches a dotted Name from its last segment backwards, one pattern element per segment,
		/// e.g. [System, Console, WriteLine] against "System.Console.WriteLine". An empty Pattern
		/// throws on index -1.
		/// </summary>
		protected bool MatchPattern(StringCollection Pattern,string Name)
		{
			if(Pattern.Count==1)
			{	
				// With one element left, "any" or an exact match covers all remaining segments.
				// Otherwise the last segment must equal the element, and the rest must equal the
				// name in UserData["Namespace"].
				if(Pattern[0]=="any" || Pattern[0] == Name)
				{
					return true;
				}
				string MethodName = ReturnSubStringAfterLastDot(Name);
				string TrimmmedName = TrimName(Name,"."+MethodName);
				CodeNamespace pcn = (CodeNamespace)UserData["Namespace"];
				if(pcn==null)
				{
					return false;
				}
				string fullName = pcn.Name;
				if(Pattern[0] == MethodName && fullName == TrimmmedName)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				//check for wildcards
				string MethodName = ReturnSubStringAfterLastDot(Name);
				if(Pattern[Pattern.Count-1] == "any" || Pattern[Pattern.Count-1] == MethodName)
				{
					string TrimmedName = TrimName(Name,"."+MethodName);
					StringCollection PatternTrimmed = new StringCollection();
					for(int i = 0; i <Pattern.Count-1 ; i++)
					{
						PatternTrimmed.Add(Pattern[i]);
					}
					// Here "any" matches exactly one segment.
					return ( MatchPattern(PatternTrimmed,TrimmedName));					
				}
				else
				{
					return false;
				}
			} 
		}
		/// <summary>
		/// Drops s2's length from the end of s1 without checking that s1 ends with s2, e.g.
		/// ("A.B.m", ".m") gives "A.B".
		/// </summary>
		protected string TrimName(string s1,string s2)
		{
			if(s2.Length==0)
			{
				return s1;
			}
			if(s1.Length<s2.Length)
			{
				return "";
			}
			return s1.Remove(s1.Length-s2.Length,s2.Length);		
		}
		protected string RemoveSubStringAfterLastDot(string s)
		{
			if(s.Length==0)
			{
				return s;
			}
			int len = s.Length-1;
			while(len>=0)
			{
				if(s[len]=='.')
				{
					break;
				}
				len--;
			}
			string r;
			if(len>0)
			{
				r = s.Substring(0,len);
			}
			else if(len == -1 && s[0] == '.')
			{
				r = "";
			}
			else
			{
				r = s;
			}
			return r;
		}

		/// <summary>
		/// "A.B.m" gives "m"; a string without a dot, or with its only dot at position 0, is
		/// returned whole.
		/// </summary>
		protected string ReturnSubStringAfterLastDot(string s)
		{
			if(s.Length==0)
			{
				return s;
			}
			int len = s.Length-1;
			while(len>=0)
			{
				if(s[len]=='.')
				{
					break;
				}
				len--;
			}
			string r;
			if(len>0)
			{
				r = s.Substring(len+1,s.Length-len-1);
			}
			else if(len==-1 && s[0]=='.')
			{
				r="";
			}
			else
			{
				r = s;
			}
			return r;
		}

		protected string ReturnSubStringBeforeFirstDot(string s)
		{
			if(s.Length==0)
			{
				return s;
			}
			int len = s.Length;
			int prs = 0;
			while(prs<len)
			{
				if(s[prs]=='.')
				{
					break;
				}
				prs++;
			}
			string r="";
			if(prs<len)
			{
				r= s.Substring(0,prs);
			}
			else
			{
				r=s;
			}
			return r;
		}
	}
}
