using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// Base class of the nodes: stores the parent, the source location and the user data.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodeObjectBase : CodeObject
	{
		private CodeObject parent;
		private CodeLinePragma sourceLocation;
		/// <summary>
		/// Created on first read.
		/// </summary>
		private IDictionary userData;

		/// <summary>
		/// Initializes a new instance of CodeObjectBase.
		/// </summary>
		public CodeObjectBase() {}

		/// <summary>
		/// Initializes a new instance of CodeObjectBase at the given location.
		/// </summary>
		/// <param name="location">location in source code</param>
		public CodeObjectBase(CodeLinePragma location)
		{
			sourceLocation = location;
		}

		/// <summary>
		/// Gets or sets the node that holds this one.
		/// </summary>
		public virtual CodeObject Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Gets or sets the location in source code. Unset, it reads as CodeLinePragma.Undefined;
		/// this is decided here and not in the constructor, because Undefined is itself built
		/// during CodeLinePragma's type initialiser.
		/// </summary>
		public CodeLinePragma SourceLocation
		{
			get
			{
				if (sourceLocation == null)
					return CodeLinePragma.Undefined;
				return sourceLocation;
			}
			set { sourceLocation = value; }
		}

		/// <summary>
		/// Gets the user data.
		/// </summary>
		public IDictionary UserData
		{
			get
			{
				if (userData == null)
					userData = new ListDictionary();
				return userData;
			}
		}
	}
}
