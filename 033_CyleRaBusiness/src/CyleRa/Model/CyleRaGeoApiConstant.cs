namespace CyleRa.Model
{
    /// <summary>
    /// Where the geo search API (place and course look-ups) lives, and the key it is called with.
    /// </summary>
    public static class CyleRaGeoApiConstant
    {
        public static string BaseUrl { get; set; } = "https://geo.example";

        public static string ApiToken { get; set; } = "YOUR_API_KEY";
    }
}
