using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    /// <summary>
    /// Represents a try..catch..finally block statement
    /// </summary>
    public partial class CodeTryStatement : CodeEmbeddedStatement
    {
    }


    /// <summary>
    /// Represents a CatchClauseCollection
    /// </summary>
    public partial class CatchClauseCollection : CollectionBase
    {
    }
    /// <summary>
    /// Represents a Catch Clause.
    /// </summary>
    public partial class CatchClause
    {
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
    }


    /// <summary>
    /// Holds the caught type and the variable name of a catch clause. Both are null after the
    /// parameterless constructor.
    /// </summary>
    public partial class CatchArgs
    {
    }
}
