/*
 * Cflowbelow designator wrapping another designator; its Match accepts any join point once an
 * inner designator is set, without consulting it or any pattern.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeCflowBelowPointcutDesignator:CodePointcutDesignator
	{
		private CodePointcutDesignator _PCD;

		public CodeCflowBelowPointcutDesignator()
		{			
		}

		public CodeCflowBelowPointcutDesignator(CodePointcutDesignator PCD)
		{
			this._PCD = PCD;
		}

		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return true;
		}
		/// <summary>
		/// Replaces the base pattern check, since this class never assigns _Pattern; the answer
		/// depends only on whether _PCD is non-null.
		/// </summary>
		public override bool Match(CodeJoinPoint jp)
		{
			if(!CheckValidJoinPoint(jp))
			{
				return false;
			}
			if(_PCD==null)
			{
				return false;
			}
			return true;
		}
	}
}
