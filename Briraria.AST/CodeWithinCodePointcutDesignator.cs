/*
 * Implements a withincode designator that keeps the join points lying inside a method accepted by
 * a CodeMethodPattern. It binds no parameters.
 */
using System;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class CodeWithinCodePointcutDesignator : CodePointcutDesignator
    {
        public CodeWithinCodePointcutDesignator() { }

        public CodeWithinCodePointcutDesignator(CodeMethodPattern Pattern)
        {
            _Pattern = Pattern;
        }

        protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
        {
            return true;
        }

        /// <summary>
        /// Filters the collection one join point at a time through Match. The binding array is
        /// ignored, and the result is a new collection, so the input is left unchanged.
        /// </summary>
        public override CodeJoinPointCollection Match(CodeJoinPointCollection jpc, CodeParameterBinding[] bnd)
        {
            CodeJoinPointCollection col = new CodeJoinPointCollection();

            System.Collections.IEnumerator enumerator = jpc.GetEnumerator();

            while (enumerator.MoveNext())
            {
                CodeJoinPoint jp = (CodeJoinPoint)enumerator.Current;

                if (Match(jp))
                    col.Add(jp);
            }

            return col;
        }

        /// <summary>
        /// Climbs from the join point's location to the nearest enclosing method. Meeting a type
        /// declaration first, as for code outside any method body, means no match. The stored
        /// pattern must be a CodeMethodPattern, or the cast throws InvalidCastException.
        /// </summary>
        public override bool Match(CodeJoinPoint jp)
        {
            if (CheckValidJoinPoint(jp))
            {
                CodeObject parent = jp.Location.Parent;

                while (parent != null)
                {
                    if (parent is CodeMemberMethod)
                        break;
                    else
                        if (parent is CodeTypeDeclaration)
                            return false;

                        else
                            parent = parent.Parent;
                }

                if (((CodeMethodPattern)_Pattern).Match((CodeMemberMethod)parent))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        protected override void CheckBinding(CodeParameterBinding[] bnd)
        { }
    }
}
