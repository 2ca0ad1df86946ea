using System;
using Briraria.AST;

namespace Briraria.AST.Utils
{
	/// <summary>
	/// Finds the type declaration a type name refers to, as seen from inside a type.
	/// </summary>
	public sealed class NameResolver
	{
		private NameResolver()
		{
		}

		/// <summary>
		/// Looks typeName up in the nested types of scope and of each enclosing type, then in each
		/// enclosing namespace outwards and the namespaces it imports; the first match wins. A
		/// dotted name is followed through namespaces and nested types. Returns null when the name
		/// is not declared in the source (for example System.Object).
		/// </summary>
		public static CodeTypeDeclaration LookUpName(string typeName, CodeTypeDeclaration scope)
		{
			for (CodeObject p = scope; p != null; p = p.Parent)
			{
				CodeTypeDeclaration found = null;

				if (p is CodeTypeDeclaration)
					found = InType((CodeTypeDeclaration)p, typeName);
				else if (p is CodeNamespace)
				{
					CodeNamespace ns = (CodeNamespace)p;

					found = InNamespace(ns, typeName);

					if (found == null)
						foreach (CodeNamespaceImport imp in ns.Imports)
						{
							// Aliases name one type or namespace each; only plain usings are searched.
							if (imp is CodeNamespaceImportAlias)
								continue;

							CodeNamespace ins = imp.Resolve();

							if (ins != null)
								found = InNamespace(ins, typeName);

							if (found != null)
								break;
						}
				}

				if (found != null)
					return found;
			}

			return null;
		}

		private static CodeTypeDeclaration InType(CodeTypeDeclaration ctd, string name)
		{
			int dot = name.IndexOf('.');
			string first = dot < 0 ? name : name.Substring(0, dot);

			foreach (CodeTypeMember m in ctd.Members)
				if (m is CodeTypeDeclaration && m.Name == first)
					return dot < 0 ? (CodeTypeDeclaration)m : InType((CodeTypeDeclaration)m, name.Substring(dot + 1));

			return null;
		}

		private static CodeTypeDeclaration InNamespace(CodeNamespace ns, string name)
		{
			int dot = name.IndexOf('.');
			string first = dot < 0 ? name : name.Substring(0, dot);

			CodeTypeDeclaration t = ns.LookupCodeTypeDeclaration(first);

			if (t != null)
				return dot < 0 ? t : InType(t, name.Substring(dot + 1));

			if (dot < 0)
				return null;

			CodeNamespace sub = ns.GetNamespace(first, false);

			if (sub == null)
				return null;

			return InNamespace(sub, name.Substring(dot + 1));
		}
	}
}
