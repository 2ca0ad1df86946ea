/*
 * Matches a dotted name against a pattern stored as a list of name segments. Subclasses implement
 * Match and can call MatchPattern, which compares segments from the right and drops one name
 * segment per recursive call. When one pattern segment is left, "any" accepts the whole rest of
 * the name, and an unqualified segment can also match a name declared in EnclosingNamespace. The
 * remaining helpers cut strings at dots.
 */
namespace Briraria.AST
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Specialized;

    [Serializable]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public abstract partial class CodePattern : CodeObjectBase
    {
        public StringCollection Pattern;
        public CodeNamespace EnclosingNamespace;

        public abstract bool Match(Briraria.AST.Crosscuts.JoinPoints.CodeJoinPoint jp, CodePointcutDesignator pcd);

        /// <summary>
        /// Example: pattern [A, any] against A.Foo. The last segment "any" accepts Foo, the name
        /// shrinks to A, and [A] matches it. Pattern [Foo] against N.Foo passes only when
        /// EnclosingNamespace.FullName is N, and a null namespace gives false. An empty Pattern
        /// reaches the multi-segment branch and reads index -1, which throws.
        /// </summary>
        protected bool MatchPattern(StringCollection Pattern, string Name)
        {
            if (Pattern.Count == 1)
            {
                if (Pattern[0] == "any" || Pattern[0] == Name)
                    return true;
                else
                {
                    string tname = this.ReturnSubStringAfterLastDot(Name);
                    // For a name with no dot, tname is the whole name and TrimName returns "", so
                    // the namespace compared is empty.
                    string pnamespace = this.TrimName(Name, "." + tname);

                    if (this.EnclosingNamespace == null) return false;

                    if (Pattern[0] == tname && this.EnclosingNamespace.FullName == pnamespace)
                        return true;

                    return false;
                }
            }
            else
            {
                string tName = this.ReturnSubStringAfterLastDot(Name);

                if (Pattern[Pattern.Count - 1] == "any" || Pattern[Pattern.Count - 1] == tName)
                {
                    string namespaceOfName = this.TrimName(Name, "." + tName);

                    StringCollection pnames = new StringCollection();

                    // Copies every segment except the last, so the caller's collection is left
                    // unchanged.
                    for (int o = 0; o < Pattern.Count - 1; o++)
                        pnames.Add(Pattern[o]);

                    return MatchPattern(pnames, namespaceOfName);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Drops as many trailing characters from s1 as s2 has, without checking that they equal
        /// s2. An empty s2 keeps s1, and a longer s2 gives "".
        /// </summary>
        protected string TrimName(string s1, string s2)
        {
            if (s2.Length == 0) return s1;

            if (s1.Length < s2.Length) return "";

            return s1.Remove(s1.Length - s2.Length, s2.Length);
        }


        /// <summary>
        /// Example: A.B.C gives A.B. A name without a dot, or whose only dot is at index 0, comes
        /// back unchanged.
        /// </summary>
        protected string RemoveSubStringAfterLastDot(string s)
        {
            if (s.Length == 0)
                return s;

            int c = s.Length - 1;
            for (; c >= 0 && s[c] != '.'; c--) ;

            string r = "";

            if (c > 0)
                r = s.Substring(0, c);
            else if (c == -1 && s[0] == '.')
                r = "";
            else
                r = s;

            return r;
        }

        /// <summary>
        /// Example: A.B.C gives C. The same no-dot and leading-dot cases return the whole string.
        /// </summary>
        protected string ReturnSubStringAfterLastDot(string s)
        {
            if (s.Length == 0)
                return s;

            int c = s.Length - 1;
            for (; c >= 0 && s[c] != '.'; c--) ;

            string r = "";

            if (c > 0)
                r = s.Substring(c + 1, s.Length - c - 1);
            else if (c == -1 && s[0] == '.')
                r = "";
            else
                r = s;

            return r;
        }

        /// <summary>
        /// Example: A.B.C gives A. With no dot the whole string is returned.
        /// </summary>
        protected string ReturnSubStringBeforeFirstDot(string s)
        {
            if (s.Length == 0)
                return s;

            int length = s.Length;
            int c = 0;
            for (; c < length && s[c] != '.'; c++) ;

            string r = "";

            if (c < length)
                r = s.Substring(0, c);
            else
                r = s;

            return r;
        }
    }
}
