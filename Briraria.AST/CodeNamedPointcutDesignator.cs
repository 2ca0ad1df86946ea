/*
 * Refers by name to a pointcut member declared in an enclosing type. Match resolves the reference
 * lazily through CheckReference, caches it in PointcutRef, and hands the whole collection to the
 * referenced pointcut's designator; an unresolved name yields an empty collection.
 */
using System;
using Briraria.AST.Crosscuts.JoinPoints;
namespace Briraria.AST
{
	[Serializable]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CodeNamedPointcutDesignator: CodePointcutDesignator
	{
		string name;
		CodeParameterDeclarationExpressionCollection _Params;
        /// <summary>
        /// Stays null until resolved or assigned; once set it is not looked up again, so later
        /// changes to the tree are not seen.
        /// </summary>
        CodeMemberPointcut _PointcutRef;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public CodeParameterDeclarationExpressionCollection Params
		{
			get
			{
				return _Params;
			}
		}

		public CodeMemberPointcut PointcutRef
		{
			get{return _PointcutRef;}
			set{_PointcutRef = value;}
		}

		public CodeNamedPointcutDesignator()
		{
		}

		public CodeNamedPointcutDesignator(
			string Name,
			CodeParameterDeclarationExpressionCollection Params)
		{
			this.name = Name;
			this._Params = Params;
		}

		/// <summary>
		/// Not reached by the collection Match, which delegates; the inherited single-join-point
		/// Match would reject everything.
		/// </summary>
		protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
		{
			return false;
		}

		public override CodeJoinPointCollection Match(CodeJoinPointCollection jpc)
		{
            // The lookup is retried on every call while the reference is unresolved.
            if (_PointcutRef == null)
            {
                CheckReference();
            }
            // Still null means no enclosing type declaration or no pointcut there with this name
            // and parameters.
            if (_PointcutRef == null)
            {
                return new CodeJoinPointCollection();
            }
			// The referenced pointcut's own filtering decides the result entirely.
			return _PointcutRef.Pointcuts.Match(jpc);
		}
        /// <summary>
        /// Looks in the first type declaration up the Parent chain (past the pointcut expressions,
        /// the member and a role). The first pointcut with the same name whose Params are both null
        /// or Equal wins.
        /// </summary>
        private void CheckReference()
        {
            CodeObject ancestor = this.Parent;
            while (ancestor != null && !(ancestor is CodeTypeDeclaration))
                ancestor = ancestor.Parent;
            if (ancestor is CodeTypeDeclaration)
            {
                CodeTypeDeclaration ctd = (CodeTypeDeclaration)ancestor;
                foreach (CodeTypeMember member in ctd.Members)
                {
                    if (member is CodeMemberPointcut && member.Name == this.name)
                    {
                        // Two null parameter lists match; a null list here never matches a
                        // non-null one, or the reverse.
                        if (this._Params == null && ((CodeMemberPointcut)member).Params == null)
                        {
                            _PointcutRef = (CodeMemberPointcut)member;
                            break;
                        }
                        // Whether two separately built parameter collections count as equal
                        // depends on that collection type's Equals.
                        if (this._Params != null && this._Params.Equals(((CodeMemberPointcut)member).Params))
                        {
                            _PointcutRef = (CodeMemberPointcut)member;
                            break;
                        }
                    }
                }
            }
        }
	}
}
