using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Reference to a type by name. An array type holds its element type in ArrayElementType and
	/// its rank in ArrayRank; BaseType is then the innermost element's name.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeTypeReference : CodeObjectBase
	{
		private string baseType;
		private int arrayRank;
		private CodeTypeReference arrayElementType;

		/// <summary>
		/// Initializes a reference to the named type; the name is kept as written.
		/// </summary>
		/// <param name="typeName">name of the type</param>
		public CodeTypeReference(string typeName)
		{
			baseType = typeName;
		}

		/// <summary>
		/// Initializes a reference to an array of the named type.
		/// </summary>
		/// <param name="typeName">name of the element type</param>
		/// <param name="rank">rank of the array</param>
		public CodeTypeReference(string typeName, int rank) : this(new CodeTypeReference(typeName), rank)
		{
		}

		/// <summary>
		/// Initializes a reference to an array of the given element type.
		/// </summary>
		/// <param name="arrayElementType">element type</param>
		/// <param name="rank">rank of the array</param>
		public CodeTypeReference(CodeTypeReference arrayElementType, int rank)
		{
			this.arrayElementType = arrayElementType;
			this.arrayRank = rank;
			this.baseType = arrayElementType.BaseType;
		}

		/// <summary>
		/// Initializes a reference to the given run-time type, by its full name.
		/// </summary>
		/// <param name="type">the type</param>
		public CodeTypeReference(Type type)
		{
			if (type.IsArray)
			{
				arrayElementType = new CodeTypeReference(type.GetElementType());
				arrayRank = type.GetArrayRank();
				baseType = arrayElementType.BaseType;
			}
			else
				baseType = type.FullName;
		}

		/// <summary>
		/// Gets or sets the name of the type (of the innermost element type for an array).
		/// </summary>
		public string BaseType
		{
			get { return baseType; }
			set { baseType = value; }
		}

		/// <summary>
		/// Gets or sets the rank; 0 for a type that is not an array.
		/// </summary>
		public int ArrayRank
		{
			get { return arrayRank; }
			set { arrayRank = value; }
		}

		/// <summary>
		/// Gets or sets the element type of an array; null for a type that is not an array.
		/// </summary>
		public CodeTypeReference ArrayElementType
		{
			get { return arrayElementType; }
			set { arrayElementType = value; }
		}

		/// <summary>
		/// Returns the type name as System.Type.GetType reads it: BaseType, and for an array the
		/// element's name followed by "[]", "[,]", ... (e.g. "System.Int32[][,]").
		/// </summary>
		/// <returns>the type name</returns>
		public override string ToString()
		{
			if (arrayElementType == null)
				return baseType;
			string s = arrayElementType.ToString() + "[";
			for (int i = 1; i < arrayRank; i++)
				s += ",";
			return s + "]";
		}
	}
}
