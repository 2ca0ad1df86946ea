/*
 * Describes a delegate declaration as a type declaration with a parameter list and a return type.
 */
using System;
using System.Runtime.InteropServices;
namespace Briraria.AST{
	/// <summary>
	/// Represents a declaration for a delegate.
	/// </summary>
	[Serializable, ClassInterface (ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	
	
	public class CodeTypeDelegate : CodeTypeDeclaration
	{
		private CodeParameterDeclarationExpressionCollection parameters;
		private CodeTypeReference returnType;

		public CodeTypeDelegate()
		{
		}
		

		public CodeTypeDelegate(string name){
			Name = name;
		}


		public CodeParameterDeclarationExpressionCollection Parameters{
			get{
				
				
				// The collection is created on first read, so Parameters never returns null; with
				// no setter, callers fill the returned collection in place.
				if(parameters==null){parameters = new CodeParameterDeclarationExpressionCollection();}
				return parameters;
				
			}
		}
		
		
		public CodeTypeReference ReturnType{
			
			// Stays null until assigned; no constructor sets it.
			get{return returnType;}
			set{returnType = value;}
		}
			
	}
}
