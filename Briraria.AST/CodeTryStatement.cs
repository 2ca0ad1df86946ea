/*
 * Models try statements as a kind code in Type, a protected Block, an optional collection of catch
 * clauses and an optional finally block. Each constructor picks the kind from the arguments it
 * receives. Type has no setter, so assigning FinallyBlock or CatchClauseCollection later does not
 * change it. CatchClause pairs a CatchArgs, which holds the caught type and the variable name,
 * with its handler block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Briraria.AST
{
	/// <summary>
	/// CodeTryStatement
	/// Represents a try..catch..finally block statement
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CodeTryStatement : CodeEmbeddedStatement
	{
		/// <summary>
		/// Names of the kinds of Type as the generator reads them.
		/// </summary>
		public sealed class TryStatementType
		{
			/// <summary>
			/// These constants give names to the codes 0, 1 and 2, but the constructors assign
			/// values from CodeTryStatementType or a literal instead.
			/// </summary>
			public const int CatchedOnly = 0;
			public const int CatchedwithFinally = 1;
			public const int FinallyOnly = 2;

			private TryStatementType() {}
		}

		/// <summary>
		/// Catch-only form, in which FinallyBlock stays null.
		/// </summary>
		public CodeTryStatement(CodeBlockStatement Block, CatchClauseCollection catchClauses) 
		{
			catchclausecollection=catchClauses;
			this.Block = Block;
			type = CodeTryStatementType.CatchOnly;
		}
		
		/// <summary>
		/// Form with both catches and finally, in which all three parts are stored.
		/// </summary>
		public CodeTryStatement(CodeBlockStatement Block, CatchClauseCollection catchClauses, CodeBlockStatement FinallyBlock) 
		{
			catchclausecollection=catchClauses;
			this.Block = Block;
			this.FinallyBlock = FinallyBlock;
			type = CodeTryStatementType.Full;
		}
		
		/// <summary>
		/// Finally-only form. The catch collection stays null, so readers must check it for null
		/// before iterating over it.
		/// </summary>
		public CodeTryStatement(CodeBlockStatement Block, CodeBlockStatement FinallyBlock) 
		{
			this.Block = Block;
			this.FinallyBlock = FinallyBlock;
			type = CodeTryStatementType.FinallyOnly;
		}
		
		/// <summary>
		/// Block-only form. Both the catch collection and the finally block stay null, and Type
		/// becomes the literal 3, which is not one of the three TryStatementType codes.
		/// </summary>
		public CodeTryStatement(CodeBlockStatement Block) 
		{
			this.Block = Block;
			type = 3;
		}
		
		public int Type
		{
			get 
			{
				return type;
			}
		}
		
		public CodeBlockStatement Block
		{
			get 
			{
				return block;
			}
			set 
			{
				block = value;
			}
		}
		
		public CatchClauseCollection CatchClauseCollection
		{
			get 
			{
				return catchclausecollection;
			}
			set 
			{
				catchclausecollection = value;
			}
		}
		
		public CodeBlockStatement FinallyBlock
		{
			get 
			{
				return finallyblock;
			}
			set 
			{
				finallyblock = value;
			}
		}
		
		/// <summary>
		/// These fields are declared after the members that use them, and only the constructors
		/// write type.
		/// </summary>
		private int type;
		private CodeBlockStatement block;
		private CatchClauseCollection catchclausecollection;
		private CodeBlockStatement finallyblock;
	}
	
	/// <summary>
	/// CatchClauseCollection
	/// Represents a CatchClauseCollection
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CatchClauseCollection : System.Collections.CollectionBase 
	{
		/// <summary>
		/// Add
		/// </summary>
		public void Add(CatchClause catchclause)
		{
			List.Add(catchclause);
		}
		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(int index) 
		{
			// An index out of range is ignored instead of throwing: with Count 2, an index of 2 or
			// -1 leaves the list unchanged.
			if (index > Count - 1 || index < 0) 
			{
				
			}
			else
			{
				List.RemoveAt(index);
			}
		}

	}

	/// <summary>
	/// class CatchClause
	/// Represents a Catch Clause.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CatchClause : CodeObjectBase
	{
		private CatchArgs _Args;
		private CodeBlockStatement block;
		
		/// <summary>
		/// Leaves Args and Block null. Only the other constructor passes a location to the base.
		/// </summary>
		public CatchClause() {}
		
		public CatchClause(CatchArgs Args, CodeBlockStatement Block, CodeLinePragma Location) : base(Location) 
		{
			this.Args = Args;
			this.Block = Block;
		}
		
		public CatchArgs Args
		{
			get 
			{
				return _Args;
			}
			set 
			{
				_Args = value;
			}
		}
		
		public CodeBlockStatement Block
		{
			get 
			{
				return block;
			}
			set 
			{
				block = value;
			}
		}
	}
	
	/// <summary>
	/// class CatchArgs
	/// Holds the caught type and the variable name of a catch clause. Both are null after the
	/// parameterless constructor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public partial class CatchArgs : CodeObjectBase
	{
		private CodeTypeReference type;
		private string identifier;
		
		public CatchArgs() {
			type = null;
			// Sets the value through the property, which only stores it into identifier, so this
			// is the same as assigning the field.
			Identifier = null;
		}
		
		public CatchArgs(CodeTypeReference type, string Identifier) {
			this.type = type;
			this.Identifier = Identifier;
		}
		
		public CodeTypeReference Type
		{
			get 
			{
				return type;
			}
			set 
			{
				type = value;
			}
		}
		
		public string Identifier
		{
			get 
			{
				return identifier;
			}
			set 
			{
				identifier = value;
			}
		}
	}
}
