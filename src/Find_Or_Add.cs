using System;
using System.Collections.Generic;

namespace Utilities
{
	/// <summary>
	/// Keeps the inherited list sorted so BinarySearch works. Adding items by other means than
	/// find_or_add breaks that order.
	/// </summary>
	public class Find_Or_Add : List<UInt32>  
	{
		/// <summary>
		/// Never used; all lookups and inserts go through the inherited list.
		/// </summary>
		private static List<UInt32> hashes = new List<UInt32>();

		public bool find_or_add(UInt32 hash, ref int hash_collisions) {
			bool found = true;
			int index = BinarySearch(hash);
			found = index >= 0;
			if (found) {
				hash_collisions++;
			}
			else {
				// A negative result is the bitwise complement of the insert point, so inserting
				// there keeps the list sorted.
				index = ~index;
				Insert(index, hash);
			}
			return found;
		} // public bool find_or_add(UInt32 hash, ref int hash_collisions) {
	} // public class Find_Or_Add : List<UInt32>  
} // namespace Utilities
