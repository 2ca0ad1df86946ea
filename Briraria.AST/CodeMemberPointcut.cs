/*
 * Holds a named pointcut as a type member. The constructor stores its name, formal parameters and
 * expression, and exposes them read-only, so a pointcut's parts stay fixed once it is built.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A named pointcut, "pointcut Name(formals) : expression;". Named designators refer to it.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeMemberPointcut : CodeTypeMember
	{
		private CodeParameterDeclarationExpressionCollection _Params;
		private CodePointcutExpression _Pointcuts;

		/// <summary>
		/// Params and Pointcuts are stored as given, with no null check, and their Parent is not
		/// set here.
		/// </summary>
		public CodeMemberPointcut(string name, CodeParameterDeclarationExpressionCollection Params, CodePointcutExpression Pointcuts)
		{
			Name = name;
			_Params = Params;
			_Pointcuts = Pointcuts;
		}

		public CodeParameterDeclarationExpressionCollection Params
		{
			get
			{
				return _Params;
			}
		}

		public CodePointcutExpression Pointcuts
		{
			get
			{
				return _Pointcuts;
			}
		}
	}
}
