/*
 * Formats one DataRecord into display strings for a list row: title, local start time with
 * duration, swing template and device position.
 */
using System;
using CyleRa.Compete.DataRecording.Models;
using CyleRa.Compete.Device.Data.Util;

namespace CyleRa.Compete.DataRecording.ViewModels
{
	public class DataRecordItemViewModel
	{
		public DataRecord DataRecord { get; }
		public string TitleText
        {
            get
            {
                // A fixed title is used when the record has no name.
                return DataRecord.Name ?? "Swing Data Recording";
			}
		}
		public string DetailsText
		{
			get
			{
				string returnText = null;
				DateTime? startTime = DataRecord?.StartTime?.ToLocalTime();
				DateTime? stopTime = DataRecord?.StopTime?.ToLocalTime();

                // The result stays null unless both times exist, which needs a non-empty Data
                // list.
                if(startTime != null && stopTime != null)
				{
					TimeSpan duration = (TimeSpan) ( stopTime - startTime );
					returnText = GetTimeText((DateTime)startTime) + " (+" + GetDurationText(duration) + ")";
				}

				return returnText;
			}
		}
		public string SwingTemplateText
		{
			get
			{
				return "Swing Template: " + ResourceUtil.GetSwingTemplateString(DataRecord.SwingTemplate);
			}
		}
		public string DevicePositionText
		{
			get
			{
				return "Device Position: " + ResourceUtil.GetDevicePositionString(DataRecord.DevicePosition);
			}
		}
		public DataRecordItemViewModel(DataRecord dataRecord)
		{
			DataRecord = dataRecord ?? throw new ArgumentNullException(nameof(dataRecord));
		}

		private string GetTimeText(DateTime dateTime)
		{
			// This gives a two-digit year and a 24-hour clock. The current culture still supplies
			// the date separator.
			return dateTime.ToString("MM/dd/yy HH:mm:ss");
		}

		private string GetDurationText(TimeSpan timeSpan)
		{
			// Minutes leaves out whole hours, so a span of 1 h 5 min 7 s shows as 5:07.
			return $"{timeSpan.Minutes}:{timeSpan.Seconds.ToString("00")}";
		}
	}
}
