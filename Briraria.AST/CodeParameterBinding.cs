using System;
using Briraria.Utils;

namespace Briraria.AST
{
	/// <summary>
	/// Pairs a parameter of an advice, binding or action with what the pointcut binds to it.
	/// </summary>
	public class CodeParameterBinding
	{
		public CodeParameterDeclarationExpression Param;
		public CodeParameterBindingType Binding;

		/// <summary>
		/// Reports an error for every parameter the pointcut left unbound. The proceed handle that
		/// an around advice appends (type Briraria.Runtime.AroundADP) is bound to the around chain
		/// here instead.
		/// </summary>
		public static void ReportNoneBindings(CodeParameterBinding[] bnd, CodeLinePragma where, string memberKind)
		{
			for (int i = 0; i < bnd.Length; i++)
			{
				if (bnd[i].Binding != CodeParameterBindingType.NONE)
					continue;

				if (bnd[i].Param.Type.BaseType == "Briraria.Runtime.AroundADP")
				{
					bnd[i].Binding = CodeParameterBindingType.AROUNDPTR;
					continue;
				}

				Report.Error(-237, where.FileName, where.LineNumber, "The parameter '" + bnd[i].Param.Name + "' of the " + memberKind + " is not bound by its pointcut.");
			}
		}
	}
}
