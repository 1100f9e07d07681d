using System.Text.Json.Serialization;

namespace CyleRa.Droid.Privacy;

/// <summary>
/// The part of the consent SDK's start response that the privacy service reads: the region
/// template and region code of the app configuration.
/// </summary>
public class OTResponseData
{
    [JsonPropertyName("appConfig")]
    public OTAppConfig AppConfig { get; set; }
}

public class OTAppConfig
{
    [JsonPropertyName("templateType")]
    public string TemplateType { get; set; }

    [JsonPropertyName("regionCode")]
    public string RegionCode { get; set; }
}
