/*
 * Expression node indexing a target object. The two filling constructors build it in one of two
 * exclusive forms: a collection of index expressions, or a rank-specifier string.
 */
using System;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[Serializable]
	public class CodeIndexerExpression : CodeExpression
	{
		private CodeExpression targetObject= null;
		private CodeExpressionCollection indices= null;
        public string RankSpecifiers= null;
		
		public CodeIndexerExpression() 
		{
		}

		/// <summary>
		/// The params array is copied into a fresh collection, and RankSpecifiers stays null.
		/// </summary>
		public CodeIndexerExpression(CodeExpression targetObject, 
									 params CodeExpression[] indices) 
		{
			this.targetObject = targetObject;
			this.indices = new CodeExpressionCollection();
			this.Indices.AddRange(indices);
            this.RankSpecifiers= null;
		}

        /// <summary>
        /// In this form Indices is null, so readers must check which form they hold.
        /// </summary>
        public CodeIndexerExpression(CodeExpression targetObject, 
									 string RankSpecifiers) 
		{
			this.targetObject = targetObject;
			this.indices = null;
            this.RankSpecifiers= RankSpecifiers;
		}


		/// <summary>
		/// The property has no setter, but the returned collection can still be edited.
		/// </summary>
		public CodeExpressionCollection Indices 
		{
			get { return indices; }
		}

		public CodeExpression TargetObject 
		{
			get { return targetObject; }
			set { targetObject = value; }
		}
	}
}
