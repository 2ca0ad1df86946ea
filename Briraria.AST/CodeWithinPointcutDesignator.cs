/*
 * Implements the within designator around a type pattern. It accepts every join point as valid and
 * binds no parameters, leaving the matching itself to inherited code.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;


namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class CodeWithinPointcutDesignator : CodePointcutDesignator
    {
        public CodeWithinPointcutDesignator() { }

        public CodeWithinPointcutDesignator(CodePattern pattern)
        {
            _Pattern = pattern;
        }

        protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
        {
            return true;
        }

        /// <summary>
        /// Wraps the single given type name in a one-entry string collection and builds a
        /// CodeTypePattern from it.
        /// </summary>
        public CodeWithinPointcutDesignator(string value)
        {
            StringCollection col = new StringCollection();

            col.Add(value);

            _Pattern = new CodeTypePattern(col);
        }

        protected override void CheckBinding(CodeParameterBinding[] bnd)
        { }
    }
}
