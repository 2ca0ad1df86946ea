/*
 * Groups join point matches by the code object they belong to. The three-argument Add methods wrap
 * a binding or advice in its match type and file it under Parent. An existing group for that
 * Parent gets the match appended, otherwise a new group is created. For example, adding matches
 * for parents A, B, A gives two groups, with A holding two matches.
 */
namespace Briraria.AST.Crosscuts.Matching
{
    using System;
    using System.Collections;
    using Briraria.AST.Crosscuts.JoinPoints;
    
    public class PerClassJoinPointMatch
    {

        public CodeObject Parent;
        public JoinpointMatchCollection Matches;

        public PerClassJoinPointMatch()
            : base()
        {
            this.Matches = new JoinpointMatchCollection();
        }
    }

    public class PerClassJoinpointMatchCollection : CollectionBase
    {
        public void Add(CodeObject Parent, CodeMemberBinding Binding, CodeJoinPoint JoinPoint)
        {
            this.Add(Parent, new BindingJoinPointMatch(Binding, JoinPoint));
        }

        public void Add(CodeObject Parent, CodeMemberAdvice adv, CodeJoinPoint JoinPoint)
        {
            this.Add(Parent, new AdviceJoinPointMatch(adv, JoinPoint));
        }

        public void Add(CodeObject Parent, IJoinPointMatch match)
        {
            if (this.Contains(Parent))
                this.GetPerClassJoinPointMatch(Parent).Matches.Add(match);
            else
            {
                PerClassJoinPointMatch m = new PerClassJoinPointMatch();
                m.Parent = Parent;
                m.Matches.Add(match);
                this.Add(m);
            }
        }

        /// <summary>
        /// Appends without checking Parent. A second group for a Parent already present is never
        /// reached by the lookups, which return the first.
        /// </summary>
        public void Add(PerClassJoinPointMatch pmatch)
        {
            base.List.Add(pmatch);
        }

        public void Remove(int index)
        {
            if (index <= Count - 1 && index >= 0) base.List.RemoveAt(index);
        }

        /// <summary>
        /// Linear scan comparing Parent with ==, as GetPerClassJoinPointMatch also does; that
        /// method returns null when no group has the Parent.
        /// </summary>
        public bool Contains(CodeObject Parent)
        {
            IEnumerator e = base.GetEnumerator();
            while (e.MoveNext())
                if (((PerClassJoinPointMatch)e.Current).Parent == Parent)
                    return true;
            return false;
        }

        public PerClassJoinPointMatch GetPerClassJoinPointMatch(CodeObject Parent)
        {
            IEnumerator e = base.GetEnumerator();
            while (e.MoveNext())
                if (((PerClassJoinPointMatch)e.Current).Parent == Parent)
                    return (PerClassJoinPointMatch)e.Current;
            return null;
        }
    }
}
