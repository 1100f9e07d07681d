/*
 * Event data that records which settings filter changed, fixed at construction.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Providers
{
	public class FilterChangedEventArgs : EventArgs
	{
		public SettingsFilterType Type { get; protected set; }

		public FilterChangedEventArgs(SettingsFilterType type)
		{ 
			this.Type = type; 
		}			
	}	
}
