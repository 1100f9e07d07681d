using System;
using System.Collections.Generic;

namespace JalvoLio.Streaming
{
	public sealed class StateChangedEventArgs : EventArgs {

		public int OldState { get; }
		public int NewState { get; }
		public IDictionary<string, string> EventLabels { get; }
		public int Time { get; }

		public StateChangedEventArgs (int oldState, int newState, IDictionary<string, string> eventLabels, int time)
		{
			OldState = oldState;
			NewState = newState;
			EventLabels = eventLabels;
			Time = time;
		}
	}
}
