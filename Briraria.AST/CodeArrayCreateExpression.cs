using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Creation of a one-dimensional array: new T[n] { items } when Initializers holds items, else
	/// new T[Size] (or new T[SizeExpression]).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeArrayCreateExpression : CodeExpression
	{
		private CodeTypeReference createType;
		private CodeExpressionCollection initializers;
		private int size;
		private CodeExpression sizeExpression;

		/// <summary>
		/// Initializes an array of the named element type holding the given items.
		/// </summary>
		/// <param name="createType">name of the element type</param>
		/// <param name="initializers">items of the array; kept, not copied</param>
		public CodeArrayCreateExpression(string createType, CodeExpressionCollection initializers)
		{
			this.createType = new CodeTypeReference(createType);
			this.initializers = initializers;
		}

		/// <summary>
		/// Gets the element type.
		/// </summary>
		public CodeTypeReference CreateType
		{
			get { return createType; }
		}

		/// <summary>
		/// Gets the items; their count is the size of the array.
		/// </summary>
		public CodeExpressionCollection Initializers
		{
			get { return initializers; }
		}

		public int Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets the size; it wins over Size when set.
		/// </summary>
		public CodeExpression SizeExpression
		{
			get { return sizeExpression; }
			set { sizeExpression = value; }
		}
	}
}
