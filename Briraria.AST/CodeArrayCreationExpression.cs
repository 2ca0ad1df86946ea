using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Creation of an array as written in C#: either with sizes (new T[n, m] rank-specifier
	/// initializer?) or with a rank specifier and an initializer (new T[] { ... }).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeArrayCreationExpression : CodeExpression
	{
		/// <summary>
		/// Forms of array creation: WithInitialization has a size list (ExpressionList), then an
		/// optional rank specifier and initializer; WithOutInitialization has a rank specifier and
		/// a required initializer.
		/// </summary>
		public enum ArrayCreationType
		{
			WithInitialization,
			WithOutInitialization
		}

		private CodeTypeReference type;
		private ArrayCreationType arrayType;
		private CodeExpressionCollection expressionList = new CodeExpressionCollection();
		private string rankSpecifier;
		private CodeArrayInitializerExpression initializer;

		/// <summary>
		/// Initializes the sized form; the properties are then set one by one.
		/// </summary>
		public CodeArrayCreationExpression() {}

		/// <summary>
		/// Initializes the form with a rank specifier and an initializer.
		/// </summary>
		/// <param name="type">element type</param>
		/// <param name="rankSpecifier">rank specifier as written, e.g. "[]" or "[,]"</param>
		/// <param name="initializer">the initializer</param>
		public CodeArrayCreationExpression(CodeTypeReference type, string rankSpecifier, CodeArrayInitializerExpression initializer)
		{
			this.type = type;
			this.arrayType = ArrayCreationType.WithOutInitialization;
			this.rankSpecifier = rankSpecifier;
			this.initializer = initializer;
		}

		/// <summary>
		/// Gets or sets the element type.
		/// </summary>
		public CodeTypeReference Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Gets or sets the form.
		/// </summary>
		public ArrayCreationType ArrayType
		{
			get { return arrayType; }
			set { arrayType = value; }
		}

		/// <summary>
		/// Gets the sizes of the sized form.
		/// </summary>
		public CodeExpressionCollection ExpressionList
		{
			get { return expressionList; }
		}

		/// <summary>
		/// Gets or sets the rank specifier as written; null for none.
		/// </summary>
		public string RankSpecifier
		{
			get { return rankSpecifier; }
			set { rankSpecifier = value; }
		}

		/// <summary>
		/// Gets or sets the initializer; null for none.
		/// </summary>
		public CodeArrayInitializerExpression Initializer
		{
			get { return initializer; }
			set { initializer = value; }
		}
	}
}
