/*
 * Registers the shared application layer's options and SMS senders during ABP module startup. It
 * binds the UrlShortenConfiguration section for the URL shortener, then fills two named SMS
 * provider configurations, "victorylink" and "epush", from the SmsProviders configuration keys.
 * Each provider name also registers a transient ISmsSender implementation under the same DI key,
 * so a factory can pair one name with both its settings and its sender.
 */
using Melteria.Shared.Sms;
using Melteria.Shared.UrlShorten;
using Melteria.Shared.VictoryLinkSmsProvider;
using Melteria.Shared.EpushSmsProvider;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.Modularity;
using Volo.Abp.Sms;

namespace Melteria.Shared;

[DependsOn(
    typeof(sharedDomainModule),
    typeof(sharedApplicationContractsModule),
    typeof(AbpDddApplicationModule)
    )]
public class sharedApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var configuration = context.Services.GetConfiguration();

        Configure<UrlShortenConfiguration>(configuration.GetSection("UrlShortenConfiguration"));
        Configure<AbpSmsOptions>(options =>
        {
            options.Providers.Configure<VictoryLinkConfiguration>("victorylink", vl =>
            {
                // Missing string settings become empty strings rather than null, so these
                // configuration fields are not left null.
                vl.UserId = configuration["SmsProviders:VictoryLink:UserId"] ?? string.Empty;
                vl.Password = configuration["SmsProviders:VictoryLink:Password"] ?? string.Empty;
                vl.Sender = configuration["SmsProviders:VictoryLink:Sender"] ?? string.Empty;
                vl.Url = configuration["SmsProviders:VictoryLink:Url"] ?? string.Empty;
                // An absent TestingMode key defaults to true, and a value bool.Parse cannot read,
                // such as "yes", throws FormatException.
                vl.TestingMode = bool.Parse(configuration["SmsProviders:VictoryLink:TestingMode"] ?? "true");
                vl.TestNumber = configuration["SmsProviders:VictoryLink:TestNumber"] ?? string.Empty;

            });
            options.Providers.Configure<EpushConfiguration>("epush", ep =>
            {
                ep.UserId = configuration["SmsProviders:Epush:UserId"] ?? string.Empty;
                ep.Password = configuration["SmsProviders:Epush:Password"] ?? string.Empty;
                ep.Sender = configuration["SmsProviders:Epush:Sender"] ?? string.Empty;
                ep.Url = configuration["SmsProviders:Epush:Url"] ?? string.Empty;
                ep.TestingMode = bool.Parse(configuration["SmsProviders:Epush:TestingMode"] ?? "true");
                ep.TestNumber = configuration["SmsProviders:Epush:TestNumber"] ?? string.Empty;
            });
        });
        // Transient lifetime gives each resolution a fresh sender, so configuring one instance
        // does not change another; the keys must match the provider names above.
        context.Services.AddKeyedTransient<ISmsSender, VictoryLinkSmsSender>("victorylink");
        context.Services.AddKeyedTransient<ISmsSender, EpushSmsSender>("epush");
    }
}
