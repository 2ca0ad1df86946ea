using System;
using Briraria.AST.Crosscuts.JoinPoints;
namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeInitializationPointcutDesignator:CodePointcutDesignator
	{
		public CodeInitializationPointcutDesignator()
		{
		}
		public CodeInitializationPointcutDesignator(CodeMethodPattern Pattern)
		{
			this._Pattern = Pattern;
		}
		/// <summary>
		/// Only object initialization join points pass on to the method pattern check in the base
		/// Match.
		/// </summary>
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return jp is CodeObjectInitializationJoinPoint;
		}		
	}
}
