using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [Serializable]
    public class CodeDestructor : CodeMemberMethod {
        /// <summary>
        /// Every destructor node starts with this return type and these attributes.
        /// </summary>
        public CodeDestructor() {
            // The type name is a single space, not null or an empty string.
            ReturnType= new CodeTypeReference(" ");
            Attributes= MemberAttributes.Override|MemberAttributes.Family;
        }
    }
}
