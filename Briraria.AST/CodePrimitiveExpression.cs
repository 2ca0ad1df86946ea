using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	/// <summary>
	/// A literal. Its Primitive kind follows the run-time type of Value.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true), Serializable]
	public class CodePrimitiveExpression : CodeExpression
	{
		private object _Value;
		private bool isVerbatimString;

		/// <summary>
		/// Initializes a literal of the given value; null gives the null literal. There is on
		/// purpose no (string) overload, which would capture a null argument.
		/// </summary>
		/// <param name="value">value of the literal</param>
		public CodePrimitiveExpression(object value)
		{
			this._Value = value;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		public object Value
		{
			get { return _Value; }
		}

		/// <summary>
		/// Gets or sets whether a string was written verbatim (@"...").
		/// </summary>
		public bool IsVerbatimString
		{
			get { return isVerbatimString; }
			set { isVerbatimString = value; }
		}

		/// <summary>
		/// Gets the kind of the value. A type no kind stands for (byte, ushort, ...) gives a value
		/// outside the enum.
		/// </summary>
		public Primitive PrimitiveType
		{
			get
			{
				if (_Value == null)
					return Primitive.Null;
				switch (Type.GetTypeCode(_Value.GetType()))
				{
					case TypeCode.String:
						return Primitive.String;
					case TypeCode.Char:
						return Primitive.Char;
					case TypeCode.SByte:
						return Primitive.Int8;
					case TypeCode.Int16:
						return Primitive.Int16;
					case TypeCode.Int32:
						return Primitive.Int32;
					case TypeCode.UInt32:
						return Primitive.UInt32;
					case TypeCode.UInt64:
						return Primitive.UInt64;
					case TypeCode.Int64:
						return Primitive.Int64;
					case TypeCode.Single:
						return Primitive.Float;
					case TypeCode.Double:
						return Primitive.Double;
					case TypeCode.Decimal:
						return Primitive.Decimal;
					case TypeCode.Boolean:
						return Primitive.Bool;
					default:
						return (Primitive) (-1);
				}
			}
		}

		/// <summary>
		/// Returns the value as a string.
		/// </summary>
		public string GetStringValue()
		{
			return (string) _Value;
		}

		/// <summary>
		/// Returns the value as a char.
		/// </summary>
		public char GetCharValue()
		{
			return (char) _Value;
		}
	}
}
