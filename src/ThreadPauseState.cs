/*
 * Pauses threads: setting Paused to true holds a monitor lock, and Wait blocks until Paused is set
 * back to false.
 */
using System.Threading;

namespace Utilities
{
	public class ThreadPauseState		// 06/07/18
	{
		private object	_lock =		new object();
		private bool	_paused =	false;

		public bool Paused
			{
			get { return _paused; }
			// Monitor locks belong to the thread that took them, so Paused must be cleared on the
			// thread that set it.
			set
				{
				if	(_paused != value)
					{
					if (value)
						{
						Monitor.Enter(_lock);
						_paused = true;
						}
					else
						{
						_paused = false;
						Monitor.Exit(_lock);
						}
					}
				}
			}

		public void Wait()
			{
			lock (_lock)
				{
				}
			}
		}
	}
