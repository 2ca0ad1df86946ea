using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Both argument lists are created on first read, so callers add to them in place.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable]
	public class CodeConstructor : CodeMemberMethod
	{

		/// <summary>
		/// Null until the matching getter first runs; code inside this class must go through the
		/// property.
		/// </summary>
		private CodeExpressionCollection baseConstructorArgs = null;
		private CodeExpressionCollection chainedConstructorArgs = null;

		public CodeConstructor()
		{
		}

		/// <summary>
		/// Never returns null; there is no setter, so fill the returned collection rather than
		/// replacing it.
		/// </summary>
		public CodeExpressionCollection BaseConstructorArgs {
			get {
				if(null == baseConstructorArgs) {
					baseConstructorArgs = new CodeExpressionCollection();
				}
				return(baseConstructorArgs);
			}
		}

		public CodeExpressionCollection ChainedConstructorArgs {
			get {
				if(null == chainedConstructorArgs) {
					chainedConstructorArgs = new CodeExpressionCollection();
				}
				return(chainedConstructorArgs);
			}
		}

	}
}
