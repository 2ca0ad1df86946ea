/*
 * Represents a using directive that binds an alias to a namespace name. CodeNamespace.GetAlias
 * finds an import by matching its Alias.
 */
namespace Briraria.AST
{
    using System;
    using System.Runtime.InteropServices;
    
	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
    public partial class CodeNamespaceImportAlias : CodeNamespaceImport
    {
        public readonly string Alias;

        object resolved;

        public CodeNamespaceImportAlias(CodeNamespace NamespaceContainingUsing, 
                                        string Namespace,
                                        string Alias, CodeLinePragma loc) :
            base(NamespaceContainingUsing, Namespace, loc)
        {
            this.Alias = Alias;
        }

        public CodeNamespaceImportAlias (string Namespace, string Alias, CodeLinePragma loc) :
            base (Namespace, loc)
        {
            this.Alias = Alias;
        }

        /// <summary>
        /// This method hides the base Resolve instead of overriding it, so the type of the
        /// reference decides which one runs. LookupAlias holds a CodeNamespaceImportAlias and
        /// reaches this one, while VerifyUsing's loop over CodeNamespaceImport reaches the base
        /// one.
        /// </summary>
        public object Resolve()
        {
            throw new NotImplementedException (" Namespace Alias resolution not implemented. ");
            
        }
    }
}
