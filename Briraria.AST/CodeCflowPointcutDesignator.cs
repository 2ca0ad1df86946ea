using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeCflowPointcutDesignator:CodePointcutDesignator
	{

		private CodePointcutDesignator _PCD;
		public CodeCflowPointcutDesignator()
		{			
		}

		public CodeCflowPointcutDesignator(CodePointcutDesignator PCD)
		{
			//this Pattern must be attached to some join point to determine the value
			//of this pattern at runtime.
			this._PCD = PCD;

		}
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return true;
		}
		/// <summary>
		/// Only the presence of an inner designator decides: every join point matches when it is
		/// set, and none matches when it is null.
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
