/*
 * Implements the this(id) pointcut designator. It limits matches to non-static join points and
 * binds the parameter whose name equals the identifier to THIS.
 */
using System;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;
using Briraria.AST.Crosscuts.Matching;
using Briraria.Utils;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class CodeThisPointcutDesignator : CodePointcutDesignator
    {
        CodePointcutDesignator _PCD;
        string id;
        int type = 0;

        public CodeThisPointcutDesignator() { }

        public CodeThisPointcutDesignator(string identifier)
        {
            type = 2;
            id = identifier;
        }

        protected override bool CheckValidJoinPoint(CodeJoinPoint jp)
        {
            if (jp.IsStatic)
                return false;
            return true;
        }

        /// <summary>
        /// Type code 2 comes only from the identifier constructor. With a null identifier, it
        /// rejects every join point, while the default constructor accepts any non-static one.
        /// </summary>
        public override bool Match(CodeJoinPoint jp)
        {
            if (CheckValidJoinPoint(jp))
            {
                if (type == 2 && id == null)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Each parameter with the identifier's name is checked. One still at NONE becomes THIS;
        /// one already bound elsewhere, for example by target(x), triggers error -206 and keeps its
        /// earlier binding.
        /// </summary>
        protected override void CheckBinding(CodeParameterBinding[] bnd)
        {
            for (int i = 0; i < bnd.Length; i++)
            {
                if (bnd[i].Param.Name == id)
                {
                    if (bnd[i].Binding != CodeParameterBindingType.NONE)
                        Report.Error(-206, "Duplicate binding of the parameter '" + bnd[i].Param.Name + "' in the 'this(" + id + ")' pointcut.");
                    else
                        bnd[i].Binding = CodeParameterBindingType.THIS;
                }
            }
        }
    }
}
