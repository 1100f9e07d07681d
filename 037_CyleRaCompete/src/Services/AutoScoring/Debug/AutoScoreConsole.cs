/*
 * Provides one shared DebugConsole, created once by the static constructor, and an
 * AutoScoringAgent subclass that injects a made-up swing. SimulateSwingEvent reads the device
 * service's latest location and, only when one exists, hands the inherited ProcessSwingActivity a
 * SwingActivity stamped with the current UTC time, a fixed label, confidence 1 and that
 * coordinate.
 */
using System;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AutoScoring.Agents;
using CyleRa.Compete.Services.AutoScoring.Models;
using CyleRa.Compete.Services.Debugging;

namespace CyleRa.Compete.Services.AutoScoring.Debug
{
    public static class AutoScoreConsole
    {
        public static DebugConsole Shared { get; private set; }

        static AutoScoreConsole()
        {
            Shared = new DebugConsole();
        }
    }

    public class DebugAutoScoringAgent : AutoScoringAgent
    {
        public DebugAutoScoringAgent(IDeviceDataService deviceDataService, DataProcessing.Detectors.GolfSwingDetector golfSwingDetector, CourseActivityAgent courseActivityAgent, HoleActivityAgent holeActivityAgent) : base(deviceDataService, golfSwingDetector, courseActivityAgent, holeActivityAgent)
        {
        }

        public void SimulateSwingEvent()
        {
            string simulatedLabel = "** Simulated Swing **";
            double simulatedScore = 1;
            // Null when there is no latest reading or the reading has no location; then no swing
            // is produced at all.
            LocationData locationData = DeviceDataService.LatestData?.Location;
            if (locationData != null)
            {
                this.ProcessSwingActivity(new SwingActivity
                {
                    Timestamp = DateTime.UtcNow,
                    TemplateLabel = simulatedLabel,
                    ConfidenceScore = simulatedScore,
                    Coordinate = locationData.Coordinate
                });
            }
        }
    }
}
