/*
 * Represents an abstract pointcut member: a name plus a parameter list, with no pointcut
 * expression attached.
 */
using System;
using System.CodeDom;
using System.Runtime.InteropServices;
using Briraria.Utils;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberAbstractPointcut : CodeTypeMember
	{	
		private CodeParameterDeclarationExpressionCollection _Params;

		public CodeMemberAbstractPointcut() {}

		public CodeMemberAbstractPointcut(string name, CodeParameterDeclarationExpressionCollection Params)
		{
			Name = name;
			_Params = Params;
		}

		public CodeParameterDeclarationExpressionCollection Params
		{
			get
			{
				return _Params;
			}
			set
			{
				_Params = value;
			}
		}

        /// <summary>
        /// The copy gets its own parameter collection holding the same parameter objects, so adding
        /// or removing parameters on one does not affect the other. When this member has no
        /// parameters, the copy's Params is left as it is.
        /// </summary>
        protected override object DeepCopy(object o)
        {
            base.DeepCopy(o);

            CodeMemberAbstractPointcut r = (CodeMemberAbstractPointcut)o;

            if (_Params != null)
            {
                r.Params = new CodeParameterDeclarationExpressionCollection();
                r.Params.AddRange(_Params);
            }

            return r;
        }

	}
	
}
