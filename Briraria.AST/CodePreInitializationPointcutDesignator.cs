/*
 * Preinitialization designator that keeps a method pattern but whose type filter rejects every
 * join point, so the inherited Match always returns an empty collection.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
namespace Briraria.AST
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodePreInitializationPointcutDesignator:CodePointcutDesignator
	{
		public CodePreInitializationPointcutDesignator()
		{
		}

		public CodePreInitializationPointcutDesignator(CodeMethodPattern Pattern)
		{
			this._Pattern = Pattern;
		}

		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return false;
		}
	}
}
