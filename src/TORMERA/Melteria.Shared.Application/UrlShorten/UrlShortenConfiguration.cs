/*
 * Shortener server address and API token, both empty by default.
 */
namespace Melteria.Shared.UrlShorten;

public class UrlShortenConfiguration
{
    public string BaseUrl { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
}
