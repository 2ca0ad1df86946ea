using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Specialized;

namespace Briraria.AST
{
    /// <summary>
    ///     Codestatement Collection
    /// </summary>
    public partial class CodeStatementCollection : CollectionBase
    {
    }
} //end of namespace
