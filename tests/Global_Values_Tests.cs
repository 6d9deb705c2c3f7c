/*
 * Checks the shared static state in Global_Values. initialize_balls clears called_int and refills
 * balls with each number from 1 to MAXIMUM_BALLS exactly once, and Kind maps patterns to their
 * kinds, with EMPTY mapped to NOT_SPECIFIED.
 */
using System.Linq;
using Build_Templates;
using Xunit;

namespace Utilities.Tests
{
	public class Global_Values_Tests
	{
		[Fact]
		public void a_new_game_shuffles_every_ball_once_and_a_pattern_has_its_kind()
			{
			int maximum_balls = Global_Values.MAXIMUM_BALLS;

			Global_Values.called_int.Add(7);
			Global_Values.initialize_balls();
			Assert.Empty(Global_Values.called_int);
			Assert.Equal(Enumerable.Range(1, 75), Global_Values.balls.OrderBy(ball => ball));

			Global_Values.MAXIMUM_BALLS = 90;
			Global_Values.initialize_balls();
			// MAXIMUM_BALLS is static, so it is put back at once and later initializations are not
			// affected.
			Global_Values.MAXIMUM_BALLS = maximum_balls;
			Assert.Equal(Enumerable.Range(1, 90), Global_Values.balls.OrderBy(ball => ball));

			Assert.Equal(Kinds.DYNAMIC, Global_Values.Kind[Patterns.SIX_PACK]);
			Assert.Equal(Kinds.STATIC, Global_Values.Kind[Patterns.LARGE_DIAMOND]);
			Assert.Equal(Kinds.NOT_SPECIFIED, Global_Values.Kind[Patterns.EMPTY]);
			}
		}
	}
