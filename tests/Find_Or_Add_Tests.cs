/*
 * Checks that find_or_add inserts a new hash and returns false, returns true on a repeat and adds
 * one to hash_collisions, and enumerates the hashes in ascending order whatever order they arrived
 * in.
 */
using Xunit;

namespace Utilities.Tests
{
	public class Find_Or_Add_Tests
	{
		[Fact]
		public void adds_new_hashes_in_order_and_counts_a_repeat_as_a_collision()
			{
			Find_Or_Add hashes = new Find_Or_Add();
			int hash_collisions = 0;

			Assert.False(hashes.find_or_add(30, ref hash_collisions));
			Assert.False(hashes.find_or_add(10, ref hash_collisions));
			Assert.False(hashes.find_or_add(20, ref hash_collisions));
			Assert.True(hashes.find_or_add(10, ref hash_collisions));

			Assert.Equal(1, hash_collisions);
			Assert.Equal(new uint[] { 10, 20, 30 }, hashes);
			}
		}
	}
