/*
 * Pairs a pointcut designator with a flag saying whether it matched. The designator is fixed at
 * construction, while the flag can be changed later.
 */
namespace Briraria.AST
{
	public class CodeJoinPointMatch : CodeObjectBase
    {
        private CodePointcutDesignator _PCD;
        private bool isMatch;

        public CodePointcutDesignator PCD
        {
            get
            {
                return _PCD;
            }
        }

        public bool IsMatch
        {
            get
            {
                return isMatch;
            }
            set
            {
                isMatch = value;
            }
        }
		
        /// <summary>
        /// Leaves IsMatch at its default of false.
        /// </summary>
        public CodeJoinPointMatch(CodePointcutDesignator PCD)
        {
            _PCD = PCD;
        }

        public CodeJoinPointMatch(CodePointcutDesignator PCD, bool IsMatch)
        {
            _PCD = PCD;
            isMatch = IsMatch;
        }
	}
}
