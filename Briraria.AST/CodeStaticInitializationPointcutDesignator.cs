using System;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	/// <summary>
	/// staticinitialization(T): the static constructors of the types the type pattern matches.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeStaticInitializationPointcutDesignator : CodePointcutDesignator
	{
		public CodeStaticInitializationPointcutDesignator(CodePattern pattern)
		{
			_Pattern = pattern;
		}

		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return jp is CodeStaticInitializationJoinPoint;
		}
	}
}
