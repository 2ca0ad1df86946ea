/*
 * Builds a catch clause node, storing the catch arguments and the block as given, without copying
 * them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    public partial class CatchClause
    {
        /// <summary>
        /// Create a new CatchClause
        /// </summary>
        /// 
        public CatchClause(CatchArgs Args, CodeBlockStatement Block)
        {
            this.Args = Args;
            this.Block = Block;
        }
    }
}
