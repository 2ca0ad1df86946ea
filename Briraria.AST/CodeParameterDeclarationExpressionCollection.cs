/*
 * Typed list of parameter declarations built on CollectionBase. Each member forwards to the base
 * List, casting on reads, so items keep insertion order and duplicates are allowed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Briraria.AST {

	[Serializable, ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
	public class CodeParameterDeclarationExpressionCollection : CollectionBase {
		public CodeParameterDeclarationExpressionCollection() : base() {
		}

		/// <summary>
		/// Copies the array's items in order. Passing null throws NullReferenceException when
		/// Length is read.
		/// </summary>
		public CodeParameterDeclarationExpressionCollection(CodeParameterDeclarationExpression[] value) {
			AddRange(value);
		}

		/// <summary>
		/// Enumerates the source and adds each item, so the items are shared between the two
		/// collections. A null source throws on the foreach.
		/// </summary>
		public CodeParameterDeclarationExpressionCollection(CodeParameterDeclarationExpressionCollection value) {
			AddRange(value);
		}

		/// <summary>
		/// Out-of-range indexes fail in the base List rather than here.
		/// </summary>
		public CodeParameterDeclarationExpression this[int index]  {
			get {
				return ((CodeParameterDeclarationExpression)(base.List[index]));
			}
			set {
				base.List[index] = value;
			}
		}

		public int Add(CodeParameterDeclarationExpression value) {
			return base.List.Add(value);
		}

		public void AddRange(CodeParameterDeclarationExpression[] value) {
			for (int i = 0; ((i) < (value.Length)); i = ((i) + (1))) {
				Add(value[i]);
			}
		}

		public void AddRange(CodeParameterDeclarationExpressionCollection value) {
			foreach (CodeParameterDeclarationExpression item in value) {
				Add(item);
			}
		}

		/// <summary>
		/// Contains and IndexOf match with the base list's equality test, and IndexOf returns -1
		/// when the value is absent.
		/// </summary>
		public bool Contains(CodeParameterDeclarationExpression value) {
			return base.List.Contains(value);
		}

		public void CopyTo(CodeParameterDeclarationExpression[] array, int index) {
			((ICollection)(this)).CopyTo(array, index);
		}

		public int IndexOf(CodeParameterDeclarationExpression value) {
			return base.List.IndexOf(value);
		}

		public void Insert(int index, CodeParameterDeclarationExpression value) {
			base.List.Insert(index, value);
		}

		/// <summary>
		/// Only the first match found by IndexOf is removed. A missing value throws
		/// ArgumentException and leaves the list unchanged.
		/// </summary>
		public void Remove(CodeParameterDeclarationExpression value) {
			int pos = IndexOf(value);
			if ((pos < 0)) {
				throw new ArgumentException("The specified object is not found in the collection");
			}
			RemoveAt(pos);
		}
	}
}
