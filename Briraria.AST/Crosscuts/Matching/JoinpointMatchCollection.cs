/*
 * Holds IJoinPointMatch items in insertion order. Remove ignores an index outside 0..Count-1
 * instead of throwing.
 */
namespace Briraria.AST.Crosscuts.Matching
{
	using System.Collections;
	
	public class JoinpointMatchCollection : CollectionBase
	{
		public void Add( IJoinPointMatch match)
		{
			base.List.Add(match);
		}

		public void Remove( int index )
		{
			if ( index <= Count - 1 && index >= 0 ) base.List.RemoveAt( index );
		}
	}
}
