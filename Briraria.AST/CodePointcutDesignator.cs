using System;
using Briraria.AST.Crosscuts.JoinPoints;

namespace Briraria.AST
{
	[Serializable ]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class CodePointcutDesignator : CodeObjectBase
	{
		protected CodePattern _Pattern;
		
		/// <summary>
		/// Filters by join point kind; Match consults the pattern only after this accepts.
		/// </summary>
		protected abstract bool CheckValidJoinPoint(CodeJoinPoint jp);

		/// <summary>
		/// Gets the pointcut, or signature of joinpoints. A compiler generated property
		/// generated during semantic analysis of the program.
		/// </summary>
		public CodePattern Pattern
		{
			get
			{
				return _Pattern;
			}
		}

		/// <summary>
		/// Generates a CodeJoinPointCollection after matching the pointcut, or signature
		/// from a collection of program join points.
		/// </summary>
		/// <param name="jpc">A program listing of all join points.</param>
		/// <returns>A list of join points matching the pointcut designator</returns>
		public virtual CodeJoinPointCollection Match(CodeJoinPointCollection jpc)
		{
			// Keeps the input order, and an empty input gives an empty collection.
			CodeJoinPointCollection cjpc = new CodeJoinPointCollection();
			System.Collections.IEnumerator i = jpc.GetEnumerator();
			while(i.MoveNext())
			{
				CodeJoinPoint jp = (CodeJoinPoint)i.Current;
				if(this.Match(jp))
				{
					cjpc.Add(jp);
				}
			}
			return cjpc;

		}

		/// <summary>
		/// Matches as Match(jpc) does, after the designator has bound the advice parameters it
		/// names in bnd.
		/// </summary>
		public virtual CodeJoinPointCollection Match(CodeJoinPointCollection jpc, CodeParameterBinding[] bnd)
		{
			CheckBinding(bnd);
			return Match(jpc);
		}

		/// <summary>
		/// Marks the parameters this designator binds; most designators bind none.
		/// </summary>
		protected virtual void CheckBinding(CodeParameterBinding[] bnd)
		{
		}

		/// <summary>
		/// Primitive matching utility function used by Match(CodeJoinPointCollection)
		/// </summary>
		public virtual bool Match(CodeJoinPoint jp)
		{
			if(!CheckValidJoinPoint(jp))
			{
				return false;
			}
			// Parameterless constructors leave _Pattern null, so such a designator throws here
			// once a join point passes the kind check.
			if(_Pattern.Match(jp))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

	}
}
