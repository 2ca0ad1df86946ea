using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Holds no members of its own; the declarators live in the collection types below.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeFixedStatement : CodeEmbeddedStatement
	{
		public CodeFixedStatement() {}
	}
	//-------------	FixedPointerDeclaratorCollection
	public class FixedPointerDeclaratorCollection :CollectionBase 
	{
		public void Add(FixedPointerDeclarator fixedpointerdeclarator) 
		{
			List.Add(fixedpointerdeclarator);
		}

		/// <summary>
		/// An index outside 0 to Count-1 is ignored without an error, so a call with 5 on three
		/// items does nothing.
		/// </summary>
		public void Remove (int index) 
		{
			if ( index < Count && index >=0  )
			{
				List.RemoveAt(index);
			}
		}
	}
	//-------------------------------	FixedPointerDeclarator
	public class FixedPointerDeclarator 
	{
		/// <summary>
		/// Name and initialising expression are stored as given, without checks.
		/// </summary>
		public string Identifier;
        public CodeExpression Expression;
		public FixedPointerDeclarator(string Identifier, CodeExpression Expression){
			this.Identifier = Identifier;
			this.Expression = Expression;
		}
	}
}
