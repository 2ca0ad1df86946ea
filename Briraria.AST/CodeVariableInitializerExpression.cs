using System;
using System.Runtime.InteropServices;

namespace Briraria.AST 
{
	[
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true),
	Serializable,
	]
	public class CodeVariableInitializerExpression : CodeExpression
	{
		/// <summary>
		/// Names of the values of type as the generator reads them: Normal (0) and Initialized
		/// (1); any other value prints as stackalloc.
		/// </summary>
		public sealed class VariableInitializerType
		{
			public const int Normal = 0;
			public const int Initialized = 1;

			private VariableInitializerType() {}
		}

		/* 0: normal initializer
		 * 1: array initializer
		 * 2: coercion
		 */
		public int type;
		/// <summary>
		/// Used only when type is 2, the coercion form; otherwise it stays null.
		/// </summary>
		public CodeTypeReference TypeRef;
        public CodeExpression Expression;
		
		public CodeVariableInitializerExpression(CodeExpression e)
		{
			type = VariableInitializerType.Normal;
            Expression = e;
		}
		
		/// <summary>
		/// Overload resolution sends array initializers here, so type is 1 and not 0.
		/// </summary>
		public CodeVariableInitializerExpression(CodeArrayInitializerExpression e)
		{
			type = VariableInitializerType.Initialized;
            Expression = e;
		}
		
		/// <summary>
		/// Coercion form: TypeRef is the target type and e is the value being converted.
		/// </summary>
		public CodeVariableInitializerExpression(CodeTypeReference TypeRef, CodeExpression e)
		{
			type = 2;
			this.TypeRef = TypeRef;
            Expression = e;
		}
    }
}
