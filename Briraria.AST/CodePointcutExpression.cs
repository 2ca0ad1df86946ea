using System;
using System.Collections;
using System.Runtime.InteropServices;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	/// <summary>
	/// A pointcut expression. Single holds a designator in PCD; Paren and Not hold an expression in
	/// Left; the binary kinds hold their left operand in Left and their right operand in PCD, or in
	/// the expression the constructor was given. The constructors do not set the operands' Parent.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodePointcutExpression : CodeObjectBase, ICloneable
	{
		private CodePointcutExpressionType type;
		private CodePointcutExpression left;
		private CodePointcutExpression right;
		private CodePointcutDesignator pcd;

		/// <summary>
		/// An empty expression: a Paren without operand, which matches nothing.
		/// </summary>
		public CodePointcutExpression()
		{
			type = CodePointcutExpressionType.Paren;
		}

		public CodePointcutExpression(CodePointcutDesignator PCD)
		{
			type = CodePointcutExpressionType.Single;
			pcd = PCD;
		}

		public CodePointcutExpression(CodePointcutExpression Left)
		{
			type = CodePointcutExpressionType.Paren;
			left = Left;
		}

		public CodePointcutExpression(CodePointcutExpression Left, CodePointcutExpressionType Type, CodePointcutExpression Right)
		{
			type = Type;
			left = Left;
			right = Right;
		}

		public CodePointcutExpression(CodePointcutExpression Left, CodePointcutExpressionType Type, CodePointcutDesignator PCD)
		{
			type = Type;
			left = Left;
			pcd = PCD;
		}

		public CodePointcutExpressionType Type
		{
			get { return type; }
			set { type = value; }
		}

		public CodePointcutExpression Left
		{
			get { return left; }
		}

		public CodePointcutDesignator PCD
		{
			get { return pcd; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public CodeJoinPointCollection Match(CodeJoinPointCollection jpc)
		{
			return Match(jpc, new CodeParameterBinding[0]);
		}

		/// <summary>
		/// The join points of jpc the expression selects, in the order of jpc. Every designator
		/// is matched once, so each fills the bindings it binds.
		/// </summary>
		public CodeJoinPointCollection Match(CodeJoinPointCollection jpc, CodeParameterBinding[] bnd)
		{
			switch (type)
			{
				case CodePointcutExpressionType.Single:
					return pcd.Match(jpc, bnd);
				case CodePointcutExpressionType.Paren:
					if (left == null)
						return new CodeJoinPointCollection();
					return left.Match(jpc, bnd);
			}

			Hashtable l = Members(left.Match(jpc, bnd));
			Hashtable r = null;

			if (type != CodePointcutExpressionType.Not)
			{
				if (pcd != null)
					r = Members(pcd.Match(jpc, bnd));
				else
					r = Members(right.Match(jpc, bnd));
			}

			CodeJoinPointCollection result = new CodeJoinPointCollection();

			foreach (CodeJoinPoint jp in jpc)
			{
				bool keep = false;

				switch (type)
				{
					case CodePointcutExpressionType.Not:
						keep = !l.Contains(jp);
						break;
					case CodePointcutExpressionType.And:
						keep = l.Contains(jp) && r.Contains(jp);
						break;
					case CodePointcutExpressionType.AndBang:
						keep = l.Contains(jp) && !r.Contains(jp);
						break;
					case CodePointcutExpressionType.Or:
						keep = l.Contains(jp) || r.Contains(jp);
						break;
					case CodePointcutExpressionType.OrBang:
						keep = l.Contains(jp) || !r.Contains(jp);
						break;
				}

				if (keep)
					result.Add(jp);
			}

			return result;
		}

		private static Hashtable Members(CodeJoinPointCollection jpc)
		{
			Hashtable h = new Hashtable();

			foreach (CodeJoinPoint jp in jpc)
				h[jp] = jp;

			return h;
		}
	}
}
