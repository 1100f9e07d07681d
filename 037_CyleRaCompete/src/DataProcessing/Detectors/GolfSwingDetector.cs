using System;
using System.Collections.Generic;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Data.Util;
using CyleRa.Compete.Library;
using CyleRa.Compete.Library.DataProcessing;

namespace CyleRa.Compete.DataProcessing.Detectors
{
    /// <summary>
    /// Feeds the device's acceleration into a continuous dynamic time warp over the swing
    /// templates and raises Detected each time it predicts a swing. The templates are the data
    /// set resources named after each SwingTemplate; those that cannot be read are skipped.
    /// </summary>
    public class GolfSwingDetector
    {
        private const double SimilarityRejectionThreshold = 0.5;

        private ContinuousDynamicTimeWarp continuousDTW;

        protected IDeviceDataService DeviceDataService { get; }

        public event EventHandler Detected;

        public bool IsMonitoringActivity { get; protected set; }

        public ContinuousDynamicTimeWarp ContinuousDTW => continuousDTW ?? (continuousDTW = CreateContinuousDTW());

        public GolfSwingDetector(IDeviceDataService deviceDataService)
        {
            DeviceDataService = deviceDataService ?? throw new ArgumentNullException(nameof(deviceDataService));
        }

        public void StartMonitoringActivity()
        {
            if (IsMonitoringActivity) return;

            IsMonitoringActivity = true;
            DeviceDataService.DataUpdated += OnDataUpdated;
        }

        public void StopMonitoringActivity()
        {
            if (!IsMonitoringActivity) return;

            IsMonitoringActivity = false;
            DeviceDataService.DataUpdated -= OnDataUpdated;
            continuousDTW?.Reset();
        }

        protected void OnDataUpdated(object sender, DeviceData data)
        {
            if (data?.Movement == null) return;

            var dtw = ContinuousDTW;
            if (dtw == null) return;

            var sample = new Vector(data.AccelerationX, data.AccelerationY, data.AccelerationZ);
            if (dtw.ProcessSample(sample) && dtw.CurrentPrediction != null)
            {
                Detected?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual ContinuousDynamicTimeWarp CreateContinuousDTW()
        {
            var templates = new List<TimeSeries>();
            foreach (var swingTemplate in ResourceUtil.SwingTemplateList)
            {
                try
                {
                    var timeSeries = TimeSeriesFactory.CreateTimeSeriesFromDataFile($"{swingTemplate}.txt");
                    if (timeSeries != null)
                    {
                        timeSeries.Label = swingTemplate.ToString();
                        templates.Add(timeSeries);
                    }
                }
                catch (Exception)
                {
                    // A template that is not shipped is left out.
                }
            }

            if (templates.Count == 0) return null;

            return new ContinuousDynamicTimeWarp(templates.ToArray()) { SimilarityRejectionThreshold = SimilarityRejectionThreshold };
        }
    }
}
