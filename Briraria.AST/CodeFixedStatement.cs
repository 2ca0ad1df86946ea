using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// CodeFixedStatement
	/// Holds no members of its own; the declarators live in the collection types below.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeFixedStatement : CodeEmbeddedStatement
	{
        /// <summary>
        /// Only a node type for now; the pointer declarators are kept in a separate collection
        /// class.
        /// </summary>
        public CodeFixedStatement():base()
		{
		}
	}
    //-------------	FixedPointerDeclaratorCollection
    /// <summary>
    /// FixedPointerDeclaratorCollection
    /// </summary>
    public partial class FixedPointerDeclaratorCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="declarator"></param>
        public void Add(FixedPointerDeclarator declarator)
        {
            // The value is not checked, so a null or a duplicate declarator is accepted as given.
            List.Add(declarator);
        }
        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // An index outside the range 0 to Count - 1 is ignored without an exception, so Remove
            // on an empty collection does nothing.
            if (index > Count - 1 || index < 0)
            {

            }
            else
            {
                // Later items shift down by one, so indexes held for items after this one no
                // longer match.
                List.RemoveAt(index);
            }
        }
    }
    //-------------------------------	FixedPointerDeclarator
    /// <summary>
    /// FixedPointerDeclarator
    /// </summary>
    public partial class FixedPointerDeclarator
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public string Identifier;
        /// <summary>
        /// Expression
        /// </summary>
        public CodeExpression Expression;
        /// <summary>
        /// FixedPointerDeclarator
        /// </summary>
        public FixedPointerDeclarator(string Identifier, CodeExpression Expression)
        {
            // Both fields are public and can be replaced after construction.
            this.Identifier = Identifier;
            this.Expression = Expression;
        }
    }
}
