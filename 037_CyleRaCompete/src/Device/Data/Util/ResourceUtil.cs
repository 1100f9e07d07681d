/*
 * Builds fixed display labels for swing templates and device positions once, in the static
 * constructor, along with ordered lists of the selectable values. The lists leave out Unknown
 * while the maps include it as "Unspecified". The two lookup methods return null for any value
 * with no entry instead of throwing. The fields are public and assignable, so lookups use whatever
 * collection is stored in them at call time.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Device.Data.Interfaces;

namespace CyleRa.Compete.Device.Data.Util
{
    public static class ResourceUtil
    {
        public static IList<SwingTemplate> SwingTemplateList;
        public static IDictionary<SwingTemplate, string> SwingTemplateMap;

        public static IList<DevicePosition> DevicePositionList;
        public static IDictionary<DevicePosition, string> DevicePositionMap;

        /******************************
         * Constructor
         *******************************/

        static ResourceUtil()
        {
            // The order here is the order in which callers enumerating the list see the templates.
            // Unknown is left out, unlike in the map below.
            SwingTemplateList = new List<SwingTemplate>
                {
                    SwingTemplate.Driver,
                    SwingTemplate.FairwayWood,
                    SwingTemplate.LongIron,
                    SwingTemplate.MidIron,
                    SwingTemplate.FullWedge,
                    SwingTemplate.HalfWedge,
                    SwingTemplate.Chip,
                    SwingTemplate.SandShot,
                    SwingTemplate.LongPutt,
                    SwingTemplate.ShortPutt,
                    SwingTemplate.LargeSwing,
                    SwingTemplate.SmallSwing
                };

            // Dictionary.Add throws on a duplicate key. A repeated entry here would make the
            // static constructor fail, and the type would then throw TypeInitializationException
            // on every use.
            var stm = new Dictionary<SwingTemplate, string>();
            stm.Add(SwingTemplate.Unknown, "Unspecified");
            stm.Add(SwingTemplate.Driver, "Driver");
            stm.Add(SwingTemplate.FairwayWood, "Fairway Wood");
            stm.Add(SwingTemplate.LongIron, "Long Iron");
            stm.Add(SwingTemplate.MidIron, "Mid Iron");
            stm.Add(SwingTemplate.FullWedge, "Full Wedge");
            stm.Add(SwingTemplate.HalfWedge, "Half Wedge");
            stm.Add(SwingTemplate.Chip, "Chip");
            stm.Add(SwingTemplate.SandShot, "Sand Shot");
            stm.Add(SwingTemplate.LongPutt, "Long Putt");
            stm.Add(SwingTemplate.ShortPutt, "Short Putt");
            stm.Add(SwingTemplate.LargeSwing, "Large Swing");
            stm.Add(SwingTemplate.SmallSwing, "Small Swing");
            SwingTemplateMap = stm;

            // Same pattern for positions: three selectable values, with Unknown kept only in the
            // label map.
            DevicePositionList = new List<DevicePosition>
                {
                    DevicePosition.Wrist,
                    DevicePosition.FrontRightPocket,
                    DevicePosition.FrontLeftPocket
                };

            var dpm = new Dictionary<DevicePosition, string>();
            dpm.Add(DevicePosition.Unknown, "Unspecified");
            dpm.Add(DevicePosition.Wrist, "Wrist (Either Hand)");
            dpm.Add(DevicePosition.FrontRightPocket, "Front Right Pocket");
            dpm.Add(DevicePosition.FrontLeftPocket, "Front Left Pocket");
            DevicePositionMap = dpm;
        }

        /******************************
         * Public Methods
         *******************************/

        public static string GetSwingTemplateString(SwingTemplate swingTemplate)
        {
            // The ContainsKey check turns a missing key, such as an enum value cast from an
            // out-of-range integer, into null rather than KeyNotFoundException.
            return SwingTemplateMap.ContainsKey(swingTemplate) ? SwingTemplateMap[swingTemplate] : null;
        }

        public static string GetDevicePositionString(DevicePosition devicePosition)
        {
            // Same lookup for positions; Unknown maps to "Unspecified".
            return DevicePositionMap.ContainsKey(devicePosition) ? DevicePositionMap[devicePosition] : null;
        }
    }
}
