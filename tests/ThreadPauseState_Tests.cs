/*
 * Checks that ThreadPauseState.Wait returns at once when not paused, blocks a worker while Paused
 * is true, and releases it once Paused is set back to false.
 */
using System.Threading;
using Xunit;

namespace Utilities.Tests
{
	public class ThreadPauseState_Tests
	{
		[Fact]
		public void a_worker_waits_while_paused_and_goes_on_when_resumed()
			{
			ThreadPauseState pause = new ThreadPauseState();
			ManualResetEventSlim passed = new ManualResetEventSlim();
			Thread worker = new Thread(() => { pause.Wait(); passed.Set(); });

			pause.Wait();	// not paused: returns at once

			pause.Paused = true;
			worker.Start();
			// Not getting past Wait within 300 ms is taken to mean the worker is blocked.
			Assert.False(passed.Wait(300));

			pause.Paused = false;
			Assert.True(passed.Wait(5000));
			worker.Join();
			}
		}
	}
