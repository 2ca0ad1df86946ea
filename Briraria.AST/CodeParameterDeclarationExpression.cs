/*
 * AST node for one parameter declaration: a type reference, a name, a FieldDirection, custom
 * attributes and a public IsParam flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST {
	[	
		Serializable,
		ClassInterface(ClassInterfaceType.AutoDispatch),
		ComVisible(true),
	]
	public class CodeParameterDeclarationExpression : CodeExpression {


		/// <summary>
		/// Each typed constructor sets this to false, the same value the parameterless constructor
		/// leaves by default.
		/// </summary>
		public bool IsParam;
		private CodeAttributeDeclarationCollection customAttributes;
		private FieldDirection direction;
		private string name;
		private CodeTypeReference type;

		public CodeParameterDeclarationExpression() : base() {
		}

		public CodeParameterDeclarationExpression(CodeTypeReference type, string name) {
			this.type = type;
			this.name = name;
			IsParam = false;
		}

		/// <summary>
		/// The string and Type overloads wrap the argument in a new CodeTypeReference. The first
		/// overload stores the given reference as it is.
		/// </summary>
		public CodeParameterDeclarationExpression(string type, string name) {
			this.type = new CodeTypeReference(type);
			this.name = name;
			IsParam = false;
		}

		public CodeParameterDeclarationExpression(Type type, string name) {
			this.type = new CodeTypeReference(type);
			this.name = name;
			IsParam = false;
		}

		/// <summary>
		/// The getter creates an empty collection whenever the field is null, even after null was
		/// assigned, so it never returns null.
		/// </summary>
		public CodeAttributeDeclarationCollection CustomAttributes {
			get  {
				if (customAttributes == null) {
					customAttributes = new CodeAttributeDeclarationCollection();
				}
				return customAttributes;
			}
			set  {
				customAttributes = value;
			}
		}

		public FieldDirection Direction {
			get  {
				return direction;
			}
			set  {
				direction = value;
			}
		}

		public string Name {
			get  {
				return name;
			}
			set  {
				name = value;
			}
		}
		
		public CodeTypeReference Type {
			get  {
				return type;
			}
			set  {
				type = value;
			}
		}

	}
}
