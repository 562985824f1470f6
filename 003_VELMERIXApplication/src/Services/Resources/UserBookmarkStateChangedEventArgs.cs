using System;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A bookmark's state changed from PreviousState to CurrentState.
	/// </summary>
	public class UserBookmarkStateChangedEventArgs : EventArgs
	{
		public UserBookmarkStateChangedEventArgs(BookmarkState previousState, BookmarkState currentState)
		{
			PreviousState = previousState;
			CurrentState = currentState;
		}

		public BookmarkState PreviousState { get; }

		public BookmarkState CurrentState { get; }
	}
}
