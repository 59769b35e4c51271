/*
 * Shortens a URL through a YOURLS server's API, signing each request with a time-based hash
 * instead of sending the token itself. Shorten builds the signature as the MD5 hex of the current
 * Unix seconds followed by the configured token, sends a GET with the encoded URL to BaseUrl, and
 * reads the shorturl field from the JSON reply.
 */
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Volo.Abp.DependencyInjection;

namespace Melteria.Shared.UrlShorten;

[ExposeServices(typeof(IUrlShorten))]
public class YourlsUrlShortenProvider : IUrlShorten, ITransientDependency
{
    private readonly UrlShortenConfiguration UrlShortenConfiguration;
    private readonly IHttpClientFactory HttpClientFactory;
    public YourlsUrlShortenProvider(IOptions<UrlShortenConfiguration> urlShortenConfiguration, IHttpClientFactory httpClientFactory)
    {
        HttpClientFactory = httpClientFactory;
        UrlShortenConfiguration = urlShortenConfiguration.Value;
    }
    public async Task<string> Shorten(string url)
    {
        var unixTimestamp = (int)DateTime.UtcNow.Subtract(DateTime.UnixEpoch).TotalSeconds;
        // Example: timestamp 1700000000 and token "abc" sign the string "1700000000abc"; the URL
        // is encoded so its own query characters stay inside the url parameter.
        var request = $"yourls-api.php?timestamp={unixTimestamp}&signature={CreateMD5(unixTimestamp.ToString()+UrlShortenConfiguration.Token)}&action=shorturl&format=json&url={HttpUtility.UrlEncode(url)}";
        var client = HttpClientFactory.CreateClient();
        client.BaseAddress = new Uri(UrlShortenConfiguration.BaseUrl);
        var response = await client.GetAsync(request).ConfigureAwait(false);
        var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return GetJsonValue(json, "shorturl");
    }

    private string CreateMD5(string input)
    {
        // Use input string to calculate MD5 hash
        using (MD5 md5 = MD5.Create())
        {
            byte[] inputBytes = Encoding.ASCII.GetBytes(input);
            byte[] hashBytes = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, giving a 32-character string
                // for MD5's 16 bytes.
                sb.Append(hashBytes[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
    private string GetJsonValue(string json, string property)
    {
        var jsonValues = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(json) ?? new Dictionary<string, object>();
        foreach (var item in jsonValues)
        {
            if (item.Key == property)
            {
                return item.Value.ToString()!;
            }
        }
        // Returns null when the reply lacks the property, including when the body deserializes to
        // null.
        return null!;
    }
}
