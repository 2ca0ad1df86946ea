/*
 * A typed list of compile units, with a Remove that checks the index and an Array property that
 * takes a snapshot.
 */
namespace Briraria.AST {

	using System;
	using System.Runtime.InteropServices;

	[
	Serializable(),
	ClassInterface(ClassInterfaceType.AutoDispatch),
	ComVisible(true)
	]
	public class CodeCompileUnitCollection : CodeObjectCollectionBase {
		public CodeCompileUnitCollection ()
		{
		}

		public void Add (CodeCompileUnit ccu)
		{
			List.Add (ccu);
		}

		public void Remove (int index)
		{
			// An index outside 0..Count-1 is ignored. With Count 3, Remove(3) and Remove(-1) do
			// nothing and throw nothing.
			if (index <= Count - 1 && index >= 0)
				List.RemoveAt (index);
		}
		
		public CodeCompileUnit[] Array {
			get {
				// Each read builds a new array, so changing the array leaves the collection
				// unchanged.
				CodeCompileUnit[] array = new CodeCompileUnit [Count];
				for (int i = 0; i < Count; i++)
					array [i] = (CodeCompileUnit) InnerList [i];

				return array;
			}
		}
	}
}
