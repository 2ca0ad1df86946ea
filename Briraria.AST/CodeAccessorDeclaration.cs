using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the get, set, add and remove accessors of properties, indexers and events.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeAccessorDeclaration : CodeObjectBase
	{
		private CodeAttributeDeclarationCollection customAttributes;
		private CodeStatementCollection statements;

		/// <summary>
		/// Gets the attributes of the accessor.
		/// </summary>
		public CodeAttributeDeclarationCollection CustomAttributes
		{
			get
			{
				if (customAttributes == null)
					customAttributes = new CodeAttributeDeclarationCollection();
				return customAttributes;
			}
		}

		/// <summary>
		/// Gets the statements of the body.
		/// </summary>
		public CodeStatementCollection Statements
		{
			get
			{
				if (statements == null)
					statements = new CodeStatementCollection();
				return statements;
			}
		}
	}
}
