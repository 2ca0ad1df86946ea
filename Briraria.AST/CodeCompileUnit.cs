/*
 * Holds the top-level contents of one compilation unit: imports, assembly attributes, namespaces,
 * type declarations and referenced assembly names. Every collection is created on first read, so a
 * getter never returns null. Imports and Types also raise PopulateImports or PopulateTypes on that
 * first read, so a subscriber can fill the new collection on demand. Later reads skip the event
 * because the field is already set.
 */
namespace Briraria.AST
{
    using System;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;
    
    [
    Serializable,
    ClassInterface(ClassInterfaceType.AutoDispatch),
    ComVisible(true),
    ]
    public class CodeCompileUnit : CodeObjectBase {
        CodeAttributeDeclarationCollection assemblyCustomAttributes;
        CodeNamespaceImportCollection imports;
        CodeTypeDeclarationCollection types;
        CodeNamespaceCollection namespaces;
        StringCollection referencedAssemblies;

        public CodeCompileUnit ()
        {
        }

        public CodeNamespaceImportCollection Imports {
            get {
                if (imports == null) {
                    imports = new CodeNamespaceImportCollection ();
                    // The field is assigned before the event fires, so a handler that reads
                    // Imports gets this same collection and does not raise the event again. The
                    // null check matters because raising an event with no subscribers would throw
                    // NullReferenceException.
                    if (PopulateImports != null)
                        PopulateImports (this, EventArgs.Empty); 
                }
                
                return imports;
            }
        }

        public CodeAttributeDeclarationCollection AssemblyCustomAttributes {
            get {
                if (assemblyCustomAttributes == null)
                    assemblyCustomAttributes = new CodeAttributeDeclarationCollection ();
                
                return assemblyCustomAttributes;
            }
        }

        public CodeNamespaceCollection Namespaces {
            get {
                if (namespaces == null)
                    namespaces = new CodeNamespaceCollection ();
                
                return namespaces;
            }
        }

        public CodeTypeDeclarationCollection Types {
            get {
                if (types == null) {
                    types = new CodeTypeDeclarationCollection ();
                    // Same order as in Imports: types is already set, so a handler that reads
                    // Types does not recurse.
                    if (PopulateTypes != null)
                        PopulateTypes (this, EventArgs.Empty);
                }
                return types;
            }
        }

        public StringCollection ReferencedAssemblies {
            get {
                if (referencedAssemblies == null)
                    referencedAssemblies = new StringCollection ();
                return referencedAssemblies;
            }
        }
        
        /// <summary>
        /// A handler must be attached before the first read of Imports, because once the collection
        /// exists the event never fires again.
        /// </summary>
        public event EventHandler PopulateImports;
        public event EventHandler PopulateTypes;
              
    }
}
