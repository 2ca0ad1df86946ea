/*
 * Models an aspect as a CodeDom type declaration. Both constructors force it out of the interface,
 * class, enum and struct kinds, and it narrows which member modifiers are accepted inside it.
 */
using System;
using System.CodeDom;
using System.Reflection;
using System.Runtime.InteropServices;
using Briraria.Utils;

namespace Briraria.AST
{
    [Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class CodeAspectDeclaration : CodeTypeDeclaration
    {

        public CodeAspectDeclaration()
        {
            IsAspect = true;
        }

        public CodeAspectDeclaration(string name)
        {
            Name = name;
            IsAspect = true;
        }

        /// <summary>
        /// Reading always returns true. Assigning true clears the Interface bit and switches off
        /// the class, enum and struct flags. Assigning false does nothing.
        /// </summary>
        public new bool IsAspect
        {
            get
            {
                return true;
            }
            set
            {
                if (value == true)
                {
                    TypeAttributes = TypeAttributes & (~ TypeAttributes.Interface);
                    IsClass = false;
                    IsEnum = false;
                    IsStruct = false;
                }
            }

        }

        /// <summary>
        /// A modifier set is invalid when it shares any bit with the rejected mask. Outside class
        /// scope, VTable bits are rejected as well.
        /// </summary>
        public override bool IsValidModifier(MemberAttributes a, bool ClassScope)
        {
            bool valid = true;

            MemberAttributes rejected = MemberAttributes.Family | MemberAttributes.FamilyAndAssembly | MemberAttributes.Override | MemberAttributes.Private | MemberAttributes.VTableMask;
            if (!ClassScope) rejected |= MemberAttributes.VTable;
            if ((a & rejected) != 0) valid = false;

            return valid;
        }
    }
}
