/*
 * Keeps a process-wide tree of namespaces rooted at Root, where each node holds its child
 * namespaces and its types, both keyed by simple name. GetNamespace walks or builds the tree one
 * dot-separated segment at a time. Every node it builds registers itself in the static
 * AllNamespaces list and, under its full dotted name, in NamespacesMap, which IsNamespace reads.
 * Imports hold using directives: GetAlias searches them and then the parent chain, and VerifyUsing
 * resolves each one. The static registries are shared by every node, and nothing here removes an
 * entry from them.
 */
namespace Briraria.AST
{
    using System;
    using System.Collections;
    using System.CodeDom;
    using System.Runtime.InteropServices;

    [Serializable (),
    ClassInterface(ClassInterfaceType.AutoDispatch),
    ComVisible(true)]
    public class CodeNamespace : CodeObjectBase
    {
        /// <summary>
        /// Static initializers run in textual order, so these two must stay above Root. Root's
        /// constructor adds to both, and if they were declared after Root they would still be null
        /// at that point.
        /// </summary>
        private static ArrayList AllNamespaces = new ArrayList();
        private static Hashtable NamespacesMap = new Hashtable();

        CodeCommentStatementCollection comments;
        CodeNamespaceImportCollection imports;
        string name;
        string fullname;

        public ArrayList Entries;

        // Nested namespaces 
        private Hashtable _Namespaces;

        // Types inside this namespace
        private Hashtable DefinedNames;

        private CodeTypeDeclarationCollection types;


        private CodeNamespace ParentNamespace
        {
            get
            {
                if (Parent != null)
                {
                    return (CodeNamespace) Parent;
                }
                return null;
            }
            set
            {
                Parent = value;
            }
        }

        /// <summary>
        /// Only another namespace or null is accepted, which keeps the casts in ParentNamespace, GetAlias
        /// and CodeNamespaceImport.Resolve valid.
        /// </summary>
        public override CodeObject Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                if (value == null || (value is CodeNamespace))
                {
                    base.Parent = value;
                }
                else
                {
                    throw new ArgumentException("Only a namespace can be the parent of a namespace");
                }
            }
        }

	    private CodeNamespace() {}
	
        /// <summary>
        /// Root has an empty name, so its children get full names with no leading dot, such as A
        /// rather than .A.
        /// </summary>
        public static CodeNamespace Root = new CodeNamespace(null, "");

        private CodeNamespace(string name)
	    {
            Root.GetNamespace(name, true);
	    }

        static public bool IsNamespace(string name)
        {
            return NamespacesMap[name] != null;
        }

        internal CodeNamespace(CodeNamespace parent, string name)
        {
            this.name = name;
            Parent = parent;
            // A child of Root, or of any parent with an empty name, uses its own name as its full
            // name. Deeper nodes append to the parent's full name, so B under A becomes A.B.
            fullname = parent != null && parent.Name != ""
                ? parent.FullName + "." + name
                : name;

            Entries = new ArrayList();

            _Namespaces = new Hashtable();
            DefinedNames = new Hashtable();
            
            AllNamespaces.Add(this);                

            // Every node still goes into AllNamespaces, but the map keeps one entry per full name.
            if (!NamespacesMap.Contains(fullname))
                NamespacesMap[fullname] = true;
        }

        public CodeNamespace GetNamespace(string name, bool create)
        {
            // For example, GetNamespace("A.B", true) takes segment A, finds or creates the child
            // A, then recurses into it with B. With create set to false, the first missing segment
            // returns null.
            int idx = name.IndexOf('.');
            string n;

            if (idx >= 0)
                n = name.Substring(0, idx);
            else
                n = name;

            CodeNamespace ns = (CodeNamespace) _Namespaces[n];
            if (ns == null)
            {
                if (!create)
                    return null;

                ns = new CodeNamespace(this, n);
                // This line is reached only for a missing key, so Hashtable.Add cannot throw for a
                // duplicate here.
                _Namespaces.Add(n, ns);
            }
            if (idx >= 0) 
                ns = ns.GetNamespace(name.Substring(idx+1), create);

            return ns;
        }

        static public CodeNamespace LookupNamespace(string name, 
                                                    bool create)
        {
            return Root.GetNamespace(name, create);
        }

        public CodeNamespaceImportAlias GetAlias(string alias)
        {
            CodeNamespaceImportAlias found = null;
            if (imports != null)
            {
                foreach (CodeNamespaceImport imp in imports)
                {
                    CodeNamespaceImportAlias candidate = imp as CodeNamespaceImportAlias;
                    if (candidate != null && candidate.Alias == alias)
                    {
                        found = candidate;
                        break;
                    }
                }
            }

            // A namespace's own imports shadow those of the namespaces around it, and within one
            // list the first matching alias in import order wins.
            if (found == null && Parent != null)
                found = ((CodeNamespace)Parent).GetAlias(alias);

            return found;
        }

        public string LookupAlias(string alias)
        {
            CodeNamespaceImportAlias imp = GetAlias(alias);

            if (imp == null)
                return null;

            object resolved = imp.Resolve();
            if (resolved == null)
                return null;

            // A namespace yields its FullName, every segment joined with dots. Any other result
            // is cast to Type.
            if (resolved is CodeNamespace)
                return ((CodeNamespace)resolved).FullName;

            return ((Type)resolved).FullName;
        }

        /// <summary>
        /// The loop variable is typed as CodeNamespaceImport, so each call runs the base Resolve,
        /// which caches the namespace it finds in that import.
        /// </summary>
        public void VerifyUsing()
        {
            if (imports != null && imports.Count != 0)
            {
                foreach (CodeNamespaceImport imp in imports)
                {
                    if (imp.Resolve() != null)
                    {}
                }
            }
        }

        public static ArrayList UserDefinedNamespaces
        {
            get { return AllNamespaces; }
        }

        public CodeCommentStatementCollection Comments
        {
            get
            {
                if (comments == null)
                    comments = new CodeCommentStatementCollection();
                return comments;
            }
        }

        public CodeNamespaceImportCollection Imports
        {
            get
            {
                if (imports == null)
                    imports = new CodeNamespaceImportCollection();
                return imports;
            }
        }

        public Hashtable Namespaces
        {
            get { return _Namespaces; }
        }

        public string FullName
        {
            get { return fullname; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Returns null when no type of that name has been added.
        /// </summary>
        public CodeTypeDeclaration LookupCodeTypeDeclaration(string name)
        {
            return (CodeTypeDeclaration) DefinedNames[name];
        }

        /// <summary>
        /// Does nothing until a type has been added. Hashtable.Remove ignores a name that is not in
        /// DefinedNames.
        /// </summary>
        public void RemoveType(CodeTypeDeclaration Type)
        {
            if (types == null)
                return;
            types.Remove(Type);
            DefinedNames.Remove(Type.Name);
        }

        public void AddType(CodeTypeDeclaration Type)
        {
            if (types == null)
                types = new CodeTypeDeclarationCollection();
            types.Add(Type);
            // Hashtable.Add throws ArgumentException when a name is already present, so a second
            // type with the same name throws here.
            DefinedNames.Add(Type.Name, Type);
        }

        /// <summary>
        /// Returns null instead of an empty enumerator when the namespace has no types, so callers
        /// must check for null.
        /// </summary>
        public IEnumerator GetTypeEnumerator()
        {
            if (types != null && types.Count > 0)
                return  types.GetEnumerator();
            return null;
        }
    }
}
