/*
 * Models a destructor declaration as a method whose defaults are set in the parameterless
 * constructor: a placeholder return type and the Abstract and Override attributes.
 */
using System;

namespace Briraria.AST {

	using System.Runtime.InteropServices;
		
	[
		Serializable(),
		ComVisible(true),
		ClassInterface(ClassInterfaceType.AutoDispatch)
	]	
	public partial class CodeDestructor : CodeMemberMethod{
		
		public CodeDestructor () {
			ReturnType = new CodeTypeReference (" ");
			Attributes = MemberAttributes.Abstract |
				MemberAttributes.Override;
		}

		/// <summary>
		/// Chaining to this() applies those defaults before Parent and Name are taken from ctd.
		/// </summary>
		public CodeDestructor (CodeTypeDeclaration ctd) : this () {
			Parent = ctd;
			Name = ctd.Name;
		}

	}

}
