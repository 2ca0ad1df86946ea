/*
 * Field-get designator: the type filter admits only CodeFieldGetJoinPoint join points, and the
 * base Match then asks the constructor's field pattern to match each of them.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeFgetPointcutDesignator:CodePointcutDesignator
	{
		public CodeFgetPointcutDesignator()
		{
		}

		/// <summary>
		/// The field pattern is stored as the base CodePattern, so matching goes through its
		/// Match(CodeJoinPoint).
		/// </summary>
		public CodeFgetPointcutDesignator(CodeFieldPattern Pattern)
		{
			this._Pattern = Pattern;
		}
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			if(jp is CodeFieldGetJoinPoint)
			{
				return true;
			}
			else
			{
				return false;
			}		
		}
	}
}
