/*
 * Models a constructor declaration by adding two argument lists to a method declaration: one for a
 * base-constructor call and one for a chained-constructor call. Both lists are created on first
 * read, and DeepCopy gives a clone its own lists.
 */
namespace Briraria.AST {
	using System;
	using System.Runtime.InteropServices;

	[
	Serializable (),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public partial class CodeConstructor : CodeMemberMethod {
		
		CodeExpressionCollection baseConstructorArgs;
		CodeExpressionCollection chainedConstructorArgs;
		
		public CodeConstructor ()
		{
		}

		public CodeConstructor (CodeTypeDeclaration ctd)
		{
			// Takes the declaring type's name and makes that type the parent. A null ctd throws
			// here.
			Name = ctd.Name;
			Parent = ctd;
		}

		public CodeExpressionCollection BaseConstructorArgs {
			get {
				if (baseConstructorArgs == null)
					baseConstructorArgs = new CodeExpressionCollection ();
				return baseConstructorArgs;
			}

			set { baseConstructorArgs = value; }
		}

		public CodeExpressionCollection ChainedConstructorArgs {
			get {
				if (chainedConstructorArgs == null)
					chainedConstructorArgs = new CodeExpressionCollection ();
				return chainedConstructorArgs;
			}

			set { chainedConstructorArgs = value; }
		}
		
		/// <summary>
		/// o is the MemberwiseClone made in Clone, so it still shares both list references. Each
		/// non-null list is replaced with a new collection holding the same expressions, so adding
		/// to the copy's list leaves the original alone. A null list stays null, and the getter
		/// creates a fresh one later.
		/// </summary>
		protected override Object DeepCopy (Object o)
		{
			base.DeepCopy (o);
			CodeConstructor cc = (CodeConstructor) o;

			if (baseConstructorArgs != null) {
				cc.BaseConstructorArgs = new CodeExpressionCollection ();
				cc.BaseConstructorArgs.AddRange (baseConstructorArgs);
			}

			if (chainedConstructorArgs != null) {
				cc.ChainedConstructorArgs = new CodeExpressionCollection ();
				cc.ChainedConstructorArgs.AddRange (chainedConstructorArgs);
			}

			return o;
		}
	}
}
