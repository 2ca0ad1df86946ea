/*
 * AST node recording an operator declarator: a CodeOperatorDeclaratorType kind, an optional
 * operator string, a return type, one or two typed and named arguments, and an Expression field.
 * The five constructors differ only in which of these public fields they fill. Operator is
 * assigned only by the overloads that take it, and Expression by none of them, so both start null
 * unless set afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeOperatorDeclaratorExpression : CodeExpression {
		/// <summary>
		/// Sets only the kind. The explicit null assignments match the field defaults, so every
		/// reference field starts null.
		/// </summary>
		public CodeOperatorDeclaratorExpression(CodeOperatorDeclaratorType OperatorType) {
			this.OperatorType = OperatorType;
			ReturnType = null;
			ArgType = null;
			ArgName = null;
			SecondArgType = null;
			SecondArgName = null;
		}

		/// <summary>
		/// Single-argument form without an operator string. Operator stays null and both
		/// second-argument fields are cleared.
		/// </summary>
		public CodeOperatorDeclaratorExpression(CodeOperatorDeclaratorType OperatorType, 
			                                    CodeTypeReference ReturnType,
												CodeTypeReference ArgType,
												string ArgName) {
			this.OperatorType = OperatorType;
			this.ReturnType = ReturnType;
			this.ArgType = ArgType;
			this.ArgName = ArgName;
			SecondArgType = null;
			SecondArgName = null;
		}

		/// <summary>
		/// Same as the four-parameter overload, except that it also stores the operator string as
		/// given, with no check.
		/// </summary>
		public CodeOperatorDeclaratorExpression(CodeOperatorDeclaratorType OperatorType, 
			                                    CodeTypeReference ReturnType,
												string Operator,
												CodeTypeReference ArgType,
												string ArgName) {
			this.OperatorType = OperatorType;
			this.ReturnType = ReturnType;
			this.Operator = Operator;
			this.ArgType = ArgType;
			this.ArgName = ArgName;
			SecondArgType = null;
			SecondArgName = null;
		}

		/// <summary>
		/// Two-argument form. Operator stays null, so use the seven-parameter overload or assign
		/// the field when the string is needed.
		/// </summary>
		public CodeOperatorDeclaratorExpression(CodeOperatorDeclaratorType OperatorType, 
			                                    CodeTypeReference ReturnType,
												CodeTypeReference ArgType,
												string ArgName,
												CodeTypeReference SecondArgType,
												string SecondArgName) {
			this.OperatorType = OperatorType;
			this.ReturnType = ReturnType;
			this.ArgType = ArgType;
			this.ArgName = ArgName;
			this.SecondArgType = SecondArgType;
			this.SecondArgName = SecondArgName;
		}

		public CodeOperatorDeclaratorExpression(CodeOperatorDeclaratorType OperatorType, 
			                                    CodeTypeReference ReturnType,
												string Operator,
												CodeTypeReference ArgType,
												string ArgName,
												CodeTypeReference SecondArgType,
												string SecondArgName) {
			this.OperatorType = OperatorType;
			this.ReturnType = ReturnType;
			this.Operator = Operator;
			this.ArgType = ArgType;
			this.ArgName = ArgName;
			this.SecondArgType = SecondArgType;
			this.SecondArgName = SecondArgName;
		}

		
		/// <summary>
		/// Plain public fields written without checks. Callers may mix any combination, so a
		/// reference field may be null depending on the constructor used and on later writes.
		/// </summary>
		public CodeOperatorDeclaratorType OperatorType;
		public string Operator;
		public CodeTypeReference ReturnType;
		public CodeTypeReference ArgType;
		public string ArgName;
		public CodeTypeReference SecondArgType;
		public string SecondArgName;
		public CodeExpression Expression;
	}
}
