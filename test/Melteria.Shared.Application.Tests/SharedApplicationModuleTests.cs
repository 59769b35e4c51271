/*
 * Tests the shared module against the local gateway, which starts once per class on port 5080 with
 * the token "melteria". Each test builds a fresh host from appsettings.json plus command-line
 * overrides. One test checks that a short URL lies under the gateway address and that a wrong
 * token gives null. The other checks the line each provider records at the gateway.
 */
using Melteria.Shared;
using Melteria.Shared.SMS;
using Melteria.Shared.UrlShorten;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Sms;

[TestClass]
public class SharedApplicationModuleTests
{
    [ClassInitialize]
    public static Task Start(TestContext _) => Stubs.Gateway.StartAsync("http://127.0.0.1:5080/", "melteria");

    static IServiceProvider Host(params string[] args) => AbpApplicationFactory.Create<sharedApplicationModule>(args);

    [TestMethod]
    public async Task ShortensThroughYourls()
    {
        Assert.StartsWith("http://127.0.0.1:5080/", await Host().GetRequiredService<IUrlShorten>().Shorten("https://example.com/a"));
        Assert.IsNull(await Host("--UrlShortenConfiguration:Token=wrong").GetRequiredService<IUrlShorten>().Shorten("https://example.com/a"));
    }

    [TestMethod]
    [DataRow("victorylink", false, "201000000001")]
    [DataRow("epush", false, "201000000001")]
    [DataRow("epush", true, "201000000002")]
    public async Task SendsSms(string provider, bool testingMode, string receiver)
    {
        // With TestingMode=true the sender swaps the recipient 201000000001 for TestNumber
        // 201000000002, which is the receiver the third DataRow expects.
        var host = Host($"--SmsProviders:{provider}:TestingMode={testingMode}", $"--SmsProviders:{provider}:TestNumber=201000000002");
        await host.GetRequiredService<ISmsProviderFactory>().Create(provider).SendAsync(new SmsMessage("201000000001", "hi & bye"));
        // The gateway records the query text decoded, so "hi & bye" matches only if the sender's
        // URL encoding of the ampersand round-trips.
        Assert.AreEqual($"{provider} Melteria {receiver} hi & bye", Stubs.Gateway.Sms.Last());
    }
}
