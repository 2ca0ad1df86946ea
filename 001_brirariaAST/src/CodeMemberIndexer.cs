using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberIndexer : CodeTypeMember {


		/// <summary>
		/// These flags record which accessors exist. GetAccessor and SetAccessor create an empty
		/// accessor whenever they are read while unset, so test HasGet and HasSet instead.
		/// </summary>
		private bool hasGet;
		private bool hasSet;
		private CodeIndexerDeclarator _IndexerDeclarator;
		private CodeSetAccessorDeclaration setAccessor;
		private CodeGetAccessorDeclaration getAccessor;

		public CodeMemberIndexer() : base() {
		}

		public CodeGetAccessorDeclaration GetAccessor {
			get  {
				if (getAccessor == null) {
					getAccessor = new CodeGetAccessorDeclaration();
				}
				return getAccessor;
			}
			set  {
				getAccessor = value;
			}
		}

		public CodeSetAccessorDeclaration SetAccessor {
			get  {
				if (setAccessor == null) {
					setAccessor = new CodeSetAccessorDeclaration();
				}
				return setAccessor;
			}
			set  {
				setAccessor = value;
			}
		}

		public bool HasGet {
			get  {
				return hasGet;
			}
			set  {
				hasGet = value;
			}
		}

		public bool HasSet {
			get  {
				return hasSet;
			}
			set  {
				hasSet = value;
			}
		}

		/// <summary>
		/// Unlike the accessors, this is not created lazily and stays null until assigned.
		/// </summary>
		public CodeIndexerDeclarator IndexerDeclarator {
			get  {
				return _IndexerDeclarator;
			}
			set  {
				_IndexerDeclarator = value;
			}
		}
	}
}
