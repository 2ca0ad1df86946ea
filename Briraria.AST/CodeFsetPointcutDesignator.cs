/*
 * Field-set designator: the type filter admits only CodeFieldSetJoinPoint join points, and the
 * base Match then asks the constructor's field pattern to match each of them.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeFsetPointcutDesignator:CodePointcutDesignator
	{
		public CodeFsetPointcutDesignator()
		{
		}

		/// <summary>
		/// The field pattern is stored as the base CodePattern, so matching goes through its
		/// Match(CodeJoinPoint).
		/// </summary>
		public CodeFsetPointcutDesignator(CodeFieldPattern Pattern)
		{
			this._Pattern = Pattern;
		}
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			if(jp is CodeFieldSetJoinPoint)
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
