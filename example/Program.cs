/*
 * Builds the application host from the shared module and starts the local gateway at the
 * configured shortener address. It then shortens the configured Url, prints the result and sends
 * it by SMS through the configured Provider to To.
 */
#:project ../src/TORMERA/Melteria.Shared.Application
using Melteria.Shared;
using Melteria.Shared.SMS;
using Melteria.Shared.UrlShorten;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Sms;

var services = AbpApplicationFactory.Create<sharedApplicationModule>(args);
var configuration = services.GetRequiredService<IConfiguration>();
await Stubs.Gateway.StartAsync(configuration["UrlShortenConfiguration:BaseUrl"]!, configuration["UrlShortenConfiguration:Token"]!);
var shortUrl = await services.GetRequiredService<IUrlShorten>().Shorten(configuration["Url"]!);
Console.WriteLine(shortUrl);
await services.GetRequiredService<ISmsProviderFactory>().Create(configuration["Provider"]!).SendAsync(new SmsMessage(configuration["To"]!, shortUrl));
// Last throws if the gateway recorded no message.
Console.WriteLine(Stubs.Gateway.Sms.Last());
