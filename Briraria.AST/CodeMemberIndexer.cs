/*
 * Models an indexer declaration with a declarator and get and set accessors. The accessors are
 * created on first read, while HasGet and HasSet are plain flags kept apart from them.
 */
namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public partial class CodeMemberIndexer : CodeTypeMember {
		
		bool hasGet;
		bool hasSet;

		private CodeIndexerDeclarator _IndexerDeclarator;
		CodeSetAccessorDeclaration setAccessor;
		CodeGetAccessorDeclaration getAccessor;

		public CodeMemberIndexer ()
		{
		}
		
		/// <summary>
		/// Reading this creates an accessor even when HasGet is false, so check the flag, not the
		/// accessor for null.
		/// </summary>
		public CodeGetAccessorDeclaration GetAccessor {
			get {
				if (getAccessor == null)
					getAccessor = new CodeGetAccessorDeclaration ();
				
				return getAccessor;
			}
			set { getAccessor = value; }
		}

		public CodeSetAccessorDeclaration SetAccessor {
			get {
				if (setAccessor == null)
					setAccessor = new CodeSetAccessorDeclaration ();
				
				return setAccessor;
			}
			set { setAccessor = value; }
		}
		
		public bool HasGet {
			get { return hasGet; }
			set { hasGet = value; }
		}

		public bool HasSet {
			get { return hasSet; }
			set { hasSet = value; }
		}

		public CodeIndexerDeclarator IndexerDeclarator {
			get { return _IndexerDeclarator; }
			set { _IndexerDeclarator = value; }
		}

		/// <summary>
		/// Only the base copy runs, so a clone shares the accessors and IndexerDeclarator with the
		/// original.
		/// </summary>
		protected override Object DeepCopy (Object o)
		{
			base.DeepCopy (o);

			return o;
		}	
	}
}
