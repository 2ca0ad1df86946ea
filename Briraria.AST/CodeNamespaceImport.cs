/*
 * Represents a using directive that names a namespace and may be tied to the namespace that
 * contains it. Resolve turns the name into a node of the CodeNamespace tree and caches that node.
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
    public class CodeNamespaceImport : CodeObjectBase
    {
        public readonly string Namespace;
        public readonly CodeNamespace NamespaceContainingUsing;

        CodeNamespace resolved_ns;
        
        protected CodeNamespaceImport()
        {
        }

        CodeNamespaceImport (string Namespace)
        {
            this.Namespace = Namespace;
        }

        public CodeNamespaceImport (string Namespace, CodeLinePragma loc)
        {
            this.Namespace = Namespace;
            this.NamespaceContainingUsing = null;

            SourceLocation = loc;
        }

        public CodeNamespaceImport(CodeNamespace NamespaceContainingUsing, 
                                   string Namespace, 
                                   CodeLinePragma loc)
        {
            this.Namespace = Namespace;
            this.NamespaceContainingUsing = NamespaceContainingUsing;
            SourceLocation = loc;
        }

        /// <summary>
        /// Searches outward from the containing namespace. For Namespace B inside A.X it tries
        /// A.X.B, then A.B, then B under Root, and stops at the first hit. These lookups never
        /// create namespaces. With no containing namespace the loop never runs and null is
        /// returned. A null result is not cached, so a later call searches again.
        /// </summary>
        public CodeNamespace Resolve()
        {
            if (resolved_ns != null)
                return resolved_ns;

            CodeNamespace ns = NamespaceContainingUsing;
            while (ns != null && resolved_ns == null)
            {
                resolved_ns = ns.GetNamespace(Namespace, false);
                if (resolved_ns == null)
                    ns = (CodeNamespace) ns.Parent;
            }
            
            return resolved_ns;
        }
    }
}
