// Stands in for the YOURLS server and the VictoryLink and Epush SMS gateways.
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Stubs;

public static class Gateway
{
    public static readonly List<string> Sms = [];

    public static Task StartAsync(string baseUrl, string token)
    {
        var app = WebApplication.Create(["--urls=" + baseUrl, "--Logging:LogLevel:Default=Warning"]);
        var urls = new List<string>();
        // Unlike YOURLS, this stub ignores the action and format parameters and always answers in
        // JSON.
        app.MapGet("/yourls-api.php", (string timestamp, string signature, string url) =>
        {
            if (signature != Convert.ToHexStringLower(MD5.HashData(Encoding.ASCII.GetBytes(timestamp + token))))
                return Results.StatusCode(403);
            urls.Add(url);
            return Results.Text($"{{\"shorturl\": \"{baseUrl}{urls.Count}\"}}", "application/json");
        });
        app.MapGet("/{number:int}", (int number) => Results.Redirect(urls[number - 1]));
        app.MapGet("/victorylink", (string smsSender, string smsReceiver, string smsText) =>
        {
            Sms.Add($"victorylink {smsSender} {smsReceiver} {smsText}");
            return "0";
        });
        app.MapGet("/epush", (string from, string to, string message) => Sms.Add($"epush {from} {to} {message}"));
        return app.StartAsync();
    }
}
