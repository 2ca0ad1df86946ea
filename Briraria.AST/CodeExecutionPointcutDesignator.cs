/*
 * Execution designator: the type filter keeps only CodeExecutionJoinPoint instances, and the base
 * Match then applies the method pattern given at construction.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeExecutionPointcutDesignator:CodePointcutDesignator
	{
		public CodeExecutionPointcutDesignator()
		{
		}
		public CodeExecutionPointcutDesignator(CodeMethodPattern Pattern)
		{
			this._Pattern = Pattern;
		}
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			// Derived join point classes also pass, since the is test accepts subclasses.
			if(jp is CodeExecutionJoinPoint)
			{
				return true;
			}

			return false;
		}
	}
}
