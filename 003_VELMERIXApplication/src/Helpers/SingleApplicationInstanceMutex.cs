using System;
using System.Threading;

namespace VELMERIX.Application.Helpers
{
	/// <summary>
	/// 	This class checks to make sure that only one instance of 
	/// 	this application is running at a time.
	/// </summary>
	/// <remarks>
	/// 	Note: this class should be used with some caution, because it does no
	/// 	security checking. For example, if one instance of an app that uses this class
	/// 	is running as Administrator, any other instance, even if it is not
	/// 	running as Administrator, can obtain a handle to the mutex.
	/// 	Therefore, if you use this class to check for multiple instances,
	/// 	all instances of your app must run with the same privileges.
	/// </remarks>
	public class SingleApplicationInstanceMutex : IDisposable
	{
		#region Members
		private static readonly string AppGuid = "1AC24618-13D5-4776-8316-4BEE949EFFEE"; // 1AC24618-13D5-4776-8316-4BEE949EFFEE
		/// <summary>
		/// The Local prefix scopes the name to the current session, so copies in other sessions are
		/// not detected.
		/// </summary>
		private Mutex _mutex = new Mutex( false, @"Local\" + AppGuid );
		#endregion



		#region Construction
		public SingleApplicationInstanceMutex()
		{
			try
			{
				// A zero timeout tests without blocking, and a false result means another process
				// holds the mutex.
				IsAnotherInstanceIsRunning = !_mutex.WaitOne( 0, false );
			}
			catch( AbandonedMutexException )
			{
				// A holder that exited without releasing leaves the mutex to this process, which
				// now owns it.
				IsAnotherInstanceIsRunning = false;
			}
		}
		#endregion



		#region Public methods
		public bool IsAnotherInstanceIsRunning
		{
			get;
			private set;
		}
		#endregion



		#region IDisposable Members
		/// <summary>
		/// 	Obviously, if we get killed, none of this is going to get called,
		/// 	but it is here to support the using construct pattern.
		/// </summary>
		public void Dispose()
		{
			if( _mutex != null )
			{
				// ReleaseMutex throws when the calling thread does not own the mutex, so Dispose
				// must run on the thread that created this object.
				if( !IsAnotherInstanceIsRunning )
				{
					// only release the mutex if we owned it.
					_mutex.ReleaseMutex();
				}

				_mutex.Dispose();
				// Clearing the field makes a second Dispose do nothing.
				_mutex = null;
			}
		}
		#endregion
	}   // class SingleApplicationInstanceMutex
}   // namespace
