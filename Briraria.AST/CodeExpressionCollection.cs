/*
 * Typed list of expression nodes built on a collection base whose List member does the storage;
 * each method forwards to that member, casting where needed. The array and collection constructors
 * fill the list through AddRange, which appends items in order, one Add at a time.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST
{
	[ClassInterface (ClassInterfaceType.AutoDispatch)]
	[ComVisible (true)]
	[Serializable()]
	public class CodeExpressionCollection : CodeObjectCollectionBase
	{
		public CodeExpressionCollection() {}
		
		public CodeExpressionCollection(CodeExpression[] value) {
			AddRange(value);
		}

		public CodeExpressionCollection(CodeExpressionCollection value) {
			AddRange(value);
		}

		/// <summary>
		/// The getter casts the stored object back to CodeExpression, so an element of another type
		/// would throw InvalidCastException here.
		/// </summary>
		public CodeExpression this[int index] {
			get{return ((CodeExpression)(List[index]));}
			set{List[index] = value;}
		}

		public int Add(CodeExpression value) {
			return(List.Add(value));
		}

		/// <summary>
		/// A null array throws NullReferenceException when its Length is read, before anything is
		/// added.
		/// </summary>
		public void AddRange(CodeExpression[] value) {
			for(int i = 0; (i < value.Length); i = (i + 1)) {
				Add(value[i]);
			}
		}

		public void AddRange(CodeExpressionCollection value) {
			// The count is read once, so the collection itself can be passed.
			int count = value.Count;
			for(int i = 0; (i < count); i = (i + 1)) {
				Add(value[i]);
			}
		}

		public bool Contains(CodeExpression value) {
			return List.Contains(value);
		}
	 
		public void CopyTo(CodeExpression[] array, int index) {
			List.CopyTo(array, index);
		}

		public int IndexOf(CodeExpression value) {
			return List.IndexOf(value);
		}
		
		public void Insert(int index, CodeExpression value) {
			List.Insert(index, value);
		}
		
		/// <summary>
		/// A value that is not in the list throws ArgumentException rather than being ignored.
		/// Otherwise the element at the position IndexOf reports is removed.
		/// </summary>
		public void Remove(CodeExpression value) {
			int index = this.IndexOf(value);
			if(index < 0) {
				throw new ArgumentException("The specified object is not found in the collection");
			}
			this.RemoveAt(index);
		}
	}
}
