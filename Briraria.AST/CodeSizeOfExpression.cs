using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents an expression that size of a type
	/// </summary>
	[Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]

	public class CodeSizeOfExpression : CodeExpression
	{

		private CodeTypeReference _type;

	
		public CodeSizeOfExpression(CodeTypeReference type)
		{
			_type = type;
		}

		/// <summary>
		/// This overload and the Type overload both build a new CodeTypeReference from their
		/// argument, so all three constructors expose the type through Type.
		/// </summary>
		public CodeSizeOfExpression(string TypeName)
		{
			_type = new CodeTypeReference(TypeName);
		}

		public CodeSizeOfExpression(Type type)
		{
			_type = new CodeTypeReference(type);
		}


		/// <summary>
		/// Gets or sets a type of the size to be measured.
		/// </summary>
		public CodeTypeReference Type{
			get { return _type; }
			set { _type = value; }
			}
		
		
	}
}
