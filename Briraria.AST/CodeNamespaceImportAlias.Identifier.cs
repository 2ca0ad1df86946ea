using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	public partial class CodeNamespaceImportAlias : CodeNamespaceImport {
		public CodeNamespaceImportAlias() : base() {
		}

		/// <summary>
		/// Both strings are stored as given with no checks, and also passed on as the Namespace
		/// and Alias the generator prints. The parameterless constructor leaves them null.
		/// </summary>
		public CodeNamespaceImportAlias(string Identifier, string NamespaceOrTypeName) : this(NamespaceOrTypeName, Identifier, null) {
			this.Identifier = Identifier;
			this.NamespaceOrTypeName = NamespaceOrTypeName;
		}
		
		public string Identifier { 
			get { 
				return _Identifier; 
			}
			 
			set { 
				_Identifier = value; 
			} 
		}
		
		public string NamespaceOrTypeName { 
			get { 
				return _NamespaceOrTypeName; 
			}
			 
			set { 
				_NamespaceOrTypeName = value; 
			} 
		}

		private string _Identifier;
		private string _NamespaceOrTypeName;
	}
}
