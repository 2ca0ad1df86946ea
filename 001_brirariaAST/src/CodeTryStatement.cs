using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// Represents a try..catch..finally block statement
    /// </summary>
    /// 

    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class CodeTryStatement : CodeEmbeddedStatement
    {
        /// <summary>
        /// Type records which constructor built the statement, from 0 to 3. Only the constructors
        /// set it, and the property setters leave it unchanged, so later assignments do not update
        /// it.
        /// </summary>
        private int type;
        private CodeBlockStatement block;
        private CatchClauseCollection catchclausecollection;
        private CodeBlockStatement finallyblock;

        /// <summary>
        /// Create New Instance of CodeTryStatement
        /// </summary>
        public CodeTryStatement(CodeBlockStatement Block, CatchClauseCollection c)
        {
            catchclausecollection = c;
            this.Block = Block;
            // 0: try block with catch clauses and no finally block.
            type = 0;
        }

        /// <summary>
        /// Create New Instance of CodeTryStatement
        /// </summary>
        public CodeTryStatement(CodeBlockStatement Block, CatchClauseCollection c, CodeBlockStatement FinallyBlock)
        {
            catchclausecollection = c;
            this.Block = Block;
            this.FinallyBlock = FinallyBlock;
            // 1: try block, catch clauses and a finally block.
            type = 1;
        }

        /// <summary>
        /// Create New Instance of CodeTryStatement
        /// </summary>
        public CodeTryStatement(CodeBlockStatement Block, CodeBlockStatement FinallyBlock)
        {
            this.Block = Block;
            this.FinallyBlock = FinallyBlock;
            // 2: try and finally only; CatchClauseCollection stays null.
            type = 2;
        }


        /// <summary>
        /// Create New Instance of CodeTryStatement
        /// </summary>
        public CodeTryStatement(CodeBlockStatement Block)
        {
            this.Block = Block;
            // 3: try block alone; catch clauses and finally block stay null.
            type = 3;
        }


        /// <summary>
        /// Gets type of this CodeTryStatement
        /// </summary>
        public int Type
        {
            // Only the values 0 to 3 are produced, one per constructor.
            get { return type; }
        }

        /// <summary>
        /// Gets or sets a try block
        /// </summary>
        public CodeBlockStatement Block
        {
            get { return block; }
            set { block = value; }
        }
        /// <summary>
        /// Gets or sets a Catch Clause collection
        /// </summary>
        public CatchClauseCollection CatchClauseCollection
        {
            get { return catchclausecollection; }
            set { catchclausecollection = value; }
        }

        /// <summary>
        /// Gets or sets a Finally Block 
        /// </summary>
        public CodeBlockStatement FinallyBlock
        {
            get { return finallyblock; }
            set { finallyblock = value; }
        }
    }


    /// <summary>
    /// Represents a CatchClauseCollection
    /// </summary>
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class CatchClauseCollection : CollectionBase
    {
        /// <summary>
        /// Add a new Catch Clause to this collection
        /// </summary>
        /// 
        public void Add(CatchClause catchclause)
        {
            // CollectionBase validation rejects null, and duplicate clauses are kept in order.
            List.Add(catchclause);
        }

        /// <summary>
        /// Remove a Catch Clause from this collection by its index
        /// </summary>
        public void Remove(int index)
        {
            // Out-of-range indexes are ignored rather than throwing.
            if (index <= (Count - 1) && index >= 0)
            {
                List.RemoveAt(index);
            }
        }
    }
    /// <summary>
    /// Represents a Catch Clause.
    /// </summary>

    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class CatchClause : CodeObject
    {
        /// <summary>
        /// Both stay null after the parameterless constructor.
        /// </summary>
        private CatchArgs _Args;
        private CodeBlockStatement block;

        /// <summary>
        /// Create a new CatchClause
        /// </summary>
        public CatchClause()
        {
        }

        /// <summary>
        /// Create a new CatchClause
        /// </summary>
        /// 
        public CatchClause(CatchArgs Args, CodeBlockStatement Block)
        {
            // Assigned through the properties, which store the values unchanged.
            this.Args = Args;
            this.Block = Block;
        }

        /// <summary>
        /// Gets or sets catch parameters
        /// </summary>
        public CatchArgs Args
        {
            get { return _Args; }
            set { _Args = value; }
        }

        /// <summary>
        /// Gets or sets a Catch block
        /// </summary>
        public CodeBlockStatement Block
        {
            get { return block; }
            set { block = value; }
        }
    }


    /// <summary>
    /// Holds the caught type and the variable name of a catch clause. Both are null after the
    /// parameterless constructor.
    /// </summary>
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class CatchArgs : CodeObject
    {
        private CodeTypeReference type;
        private string identifier;
        public CatchArgs()
        {
            type = null;
            Identifier = null;
        }
        public CatchArgs(CodeTypeReference type, string Identifier)
        {
            this.type = type;
            this.Identifier = Identifier;
        }
        public CodeTypeReference Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }
    }
}
