// Stand-in for the golf-course service of /api/v2/scoring/golfCourses: the invented courses of
// Data/compete.json (tees, holes, par, yardage, tee and green coordinates), searched by distance
// from a point and by name, in the shapes of the Graph models GolfCourse, GolfCourseDetail and
// HoleFeature.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Backend
{
    public static partial class Compete
    {
        static readonly JsonNode data = Hosts.Data ("compete.json");

        static IEnumerable<JsonObject> Courses => ((JsonArray) data ["courses"]).Cast<JsonObject> ();

        public static JsonObject CourseData (int courseId) => Courses.FirstOrDefault (c => (int) c ["CourseId"] == courseId);

        static IEnumerable<JsonObject> Holes (JsonObject course) => ((JsonArray) course ["Holes"]).Cast<JsonObject> ();

        static void MapCourses (RouteGroupBuilder booking)
        {
            booking.MapGet ("/api/v2/scoring/golfCourses/{courseId:int}", (int courseId) =>
                CourseData (courseId) is JsonObject course ? Social.Ok (Course (course)) : Social.Fail ("No such golf course.", 404));
            booking.MapGet ("/api/v2/scoring/golfCourses/{courseId:int}/detail", (int courseId) =>
                CourseData (courseId) is JsonObject course ? Social.Ok (CourseDetail (course)) : Social.Fail ("No such golf course.", 404));
            booking.MapGet ("/api/v2/scoring/golfCourses/{courseId:int}/holeFeatures", (int courseId) =>
                CourseData (courseId) is JsonObject course ? Social.Ok (new JsonArray (Holes (course).Select (HoleFeature).ToArray ())) : Social.Fail ("No such golf course.", 404));
            booking.MapGet ("/api/v2/scoring/golfCourses/search/geoCoordinate", (HttpContext context) => {
                var query = context.Request.Query;
                var miles = query ["unit"] != "2" && query ["unit"] != "Kilometers";
                double.TryParse (query ["latitude"], out var lat);
                double.TryParse (query ["longitude"], out var lon);
                var within = double.TryParse (query ["distance"], out var d) && d > 0 ? d : 50;
                var found = Matching (context)
                    .Select (c => (course: c, distance: Distance (lat, lon, (double) c ["GeoCoordinate"] ["Lat"], (double) c ["GeoCoordinate"] ["Lon"], miles)))
                    .Where (c => c.distance <= within).OrderBy (c => c.distance)
                    .Select (c => (JsonNode) new JsonObject { ["Data"] = Course (c.course), ["Score"] = 0, ["Distance"] = Math.Round (c.distance, 2), ["DistanceUnit"] = miles ? 1 : 2 });
                return Social.Ok (Social.Page (found, Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 10)));
            });
            booking.MapGet ("/api/v2/scoring/golfCourses/search/name", (HttpContext context) => {
                var country = context.Request.Query ["country"].ToString ();
                var found = Matching (context)
                    .Where (c => country == "" || string.Equals (country, (string) c ["Address"] ["CountryCode"], StringComparison.OrdinalIgnoreCase))
                    .OrderBy (c => (string) c ["CourseName"])
                    .Select (c => (JsonNode) new JsonObject { ["Data"] = Course (c), ["Score"] = 0, ["Distance"] = 0, ["DistanceUnit"] = 1 });
                return Social.Ok (Social.Page (found, Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 10)));
            });
        }

        /// <summary>The courses whose name holds the query's courseName and whose holes match its holeFilter.</summary>
        static IEnumerable<JsonObject> Matching (HttpContext context)
        {
            var name = context.Request.Query ["courseName"].ToString ();
            var holes = context.Request.Query ["holeFilter"].ToString ();
            return Courses.Where (c => (name == "" || ((string) c ["CourseName"] + " " + (string) c ["FacilityName"]).Contains (name, StringComparison.OrdinalIgnoreCase))
                && (holes == "" || holes == ((int) c ["NumberOfHoles"]).ToString () || holes == ((int) c ["NumberOfHoles"] == 9 ? "NineHoles" : "EighteenHoles")));
        }

        /// <summary>Great-circle distance in miles or kilometres.</summary>
        public static double Distance (double lat1, double lon1, double lat2, double lon2, bool miles)
        {
            double Rad (double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow (Math.Sin (Rad (lat2 - lat1) / 2), 2) + Math.Cos (Rad (lat1)) * Math.Cos (Rad (lat2)) * Math.Pow (Math.Sin (Rad (lon2 - lon1) / 2), 2);
            return 2 * Math.Asin (Math.Sqrt (a)) * (miles ? 3958.8 : 6371.0);
        }

        static int Par (JsonObject course, int from, int to) => Holes (course).Where (h => (int) h ["HoleNumber"] >= from && (int) h ["HoleNumber"] <= to).Sum (h => (int) h ["Par"]);

        public static JsonObject Course (JsonObject course)
        {
            var handicaps = new JsonArray (Holes (course).Select (h => (JsonNode) new JsonObject { ["HoleNumber"] = (int) h ["HoleNumber"], ["Par"] = (int) h ["Par"], ["Handicap"] = (int) h ["Handicap"] }).ToArray ());
            return new JsonObject {
                ["CourseId"] = (int) course ["CourseId"], ["CourseName"] = (string) course ["CourseName"], ["FacilityName"] = (string) course ["FacilityName"],
                ["DisplayName"] = (string) course ["CourseName"], ["NumberOfHoles"] = (int) course ["NumberOfHoles"], ["IsCourseOpen"] = true,
                ["Timezone"] = (string) course ["Timezone"], ["Address"] = course ["Address"].DeepClone (), ["GeoCoordinate"] = course ["GeoCoordinate"].DeepClone (),
                ["MaleParFrontNine"] = Par (course, 1, 9), ["MaleParBackNine"] = Par (course, 10, 18),
                ["FemaleParFrontNine"] = Par (course, 1, 9), ["FemaleParBackNine"] = Par (course, 10, 18),
                ["IsCompeteEnabled"] = true, ["IsChallengeEnabled"] = true, ["HasMultiplePars"] = false,
                ["MaleHoleHandicaps"] = handicaps, ["FemaleHoleHandicaps"] = handicaps.DeepClone (), ["GPAProviders"] = new JsonArray (),
            };
        }

        static JsonObject CourseDetail (JsonObject course)
        {
            var detail = Course (course);
            detail ["TeeMarkers"] = new JsonArray (((JsonArray) course ["Tees"]).Select (t => (JsonNode) TeeMarker (course, (JsonObject) t)).ToArray ());
            return detail;
        }

        static JsonObject TeeMarker (JsonObject course, JsonObject tee)
        {
            var name = (string) tee ["Name"];
            int Yards (int from, int to) => Holes (course).Where (h => (int) h ["HoleNumber"] >= from && (int) h ["HoleNumber"] <= to).Sum (h => (int) h ["Yards"] [name]);
            var eighteen = (int) course ["NumberOfHoles"] == 18;
            var rating = (double) tee ["Rating"];
            var ratings = new JsonArray (new JsonObject { ["HoleRange"] = 1, ["Slope"] = (int) tee ["Slope"], ["Rating"] = eighteen ? Math.Round (rating / 2, 1) : rating, ["TotalDistanceYards"] = Yards (1, 9), ["Gender"] = (int) tee ["Gender"] });
            if (eighteen) {
                ratings.Add (new JsonObject { ["HoleRange"] = 2, ["Slope"] = (int) tee ["Slope"], ["Rating"] = Math.Round (rating / 2, 1), ["TotalDistanceYards"] = Yards (10, 18), ["Gender"] = (int) tee ["Gender"] });
                ratings.Add (new JsonObject { ["HoleRange"] = 3, ["Slope"] = (int) tee ["Slope"], ["Rating"] = rating, ["TotalDistanceYards"] = Yards (1, 18), ["Gender"] = (int) tee ["Gender"] });
            }
            var yards = new JsonObject ();
            var genderYards = new JsonObject ();
            foreach (var hole in Holes (course)) {
                yards [hole ["HoleNumber"].ToString ()] = (int) hole ["Yards"] [name];
                genderYards [hole ["HoleNumber"].ToString ()] = new JsonObject { ["MaleDistance"] = (int) hole ["Yards"] [name], ["FemaleDistance"] = (int) hole ["Yards"] [name] };
            }
            return new JsonObject {
                ["Name"] = name, ["Ratings"] = ratings,
                ["FrontNineDistanceYards"] = Yards (1, 9), ["BackNineDistanceYards"] = Yards (10, 18),
                ["FrontNineFemaleDistanceYards"] = Yards (1, 9), ["BackNineFemaleDistanceYards"] = Yards (10, 18),
                ["HoleDistanceYards"] = yards, ["HoleGenderDistanceYards"] = genderYards, ["GPAProviders"] = new JsonArray (),
            };
        }

        /// <summary>A hole's tee, fairway middle and green (front and back 15 yards either side of the centre, along the line of play).</summary>
        static JsonNode HoleFeature (JsonObject hole)
        {
            double tLat = (double) hole ["Tee"] ["Lat"], tLon = (double) hole ["Tee"] ["Lon"], gLat = (double) hole ["Green"] ["Lat"], gLon = (double) hole ["Green"] ["Lon"];
            var length = Distance (tLat, tLon, gLat, gLon, true) * 1760;
            JsonObject Entry (int type, string name, double part) => new JsonObject {
                ["FeatureType"] = type, ["Name"] = name,
                ["GeoCoordinate"] = new JsonObject { ["Lat"] = Math.Round (tLat + (gLat - tLat) * part, 6), ["Lon"] = Math.Round (tLon + (gLon - tLon) * part, 6) },
            };
            return new JsonObject {
                ["HoleNumber"] = (int) hole ["HoleNumber"], ["TeeBox"] = Entry (10, "Tee", 0), ["Fairway"] = Entry (15, "Fairway", 0.5),
                ["GreenFront"] = Entry (14, "Green Front", (length - 15) / length), ["GreenCenter"] = Entry (1, "Green Center", 1), ["GreenBack"] = Entry (13, "Green Back", (length + 15) / length),
                ["OtherFeatures"] = new JsonArray (),
            };
        }
    }
}
