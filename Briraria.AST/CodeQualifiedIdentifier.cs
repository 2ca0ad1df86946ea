/*
 * Stores a dotted name as a backward-linked chain: each node holds one segment in s and points to
 * the segment before it in prev, so the last node built stands for the whole name. ToString walks
 * that chain to rebuild the text.
 */
using System;

namespace Briraria.AST
{
	/// <summary>
	/// CodeQualifiedIdentifier
	/// </summary>
    public class CodeQualifiedIdentifier
    {
        public string s;
        public CodeQualifiedIdentifier prev;
        /// <summary>
        /// CodeQualifiedIdentifier
        /// </summary>
        public CodeQualifiedIdentifier(string s)
        {
            this.s = s;
            this.prev = null;
        }
        /// <summary>
        /// CodeQualifiedIdentifier
        /// </summary>
        public CodeQualifiedIdentifier(CodeQualifiedIdentifier prev, string s)
        {
            this.s = s;
            this.prev = prev;
        }
        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Chains of one to three segments are joined directly, and longer chains go to the
            // array path.
            if(prev == null)
                return s;
            else if(prev.prev == null)
                return prev.s + "." + s;
else if(prev.prev.prev == null)
                return prev.prev.s + "." + prev.s + "." + s;
            else 
            {
                // Counts the nodes, then fills the array from the end backwards. For a.b.c.d,
                // Count reaches 4, and names becomes a, b, c, d before the join.
                CodeQualifiedIdentifier tmp = prev;
                int Count = 1;
                while(tmp != null)
                {
                    Count++;
                    tmp = tmp.prev;
                }
                string[] names = new string[Count];
                tmp = this;
                int i = Count;
                while( i-- > 0)
                {
                    names[i] = tmp.s;
                    tmp = tmp.prev;
                }
                return String.Join(".", names, 0, names.Length);
            }
        }
    }
}
