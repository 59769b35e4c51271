/*
 * Resolves an SMS sender by provider name, taking its settings from AbpSmsOptions.Providers and
 * its implementation from keyed DI under the same name, then hands the settings to the sender when
 * it is configurable.
 */
using System;
using Melteria.Shared.SMS;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Sms;

namespace Melteria.Shared.Sms;

public class SmsProviderFactory : ISmsProviderFactory, ISingletonDependency
{
    private readonly IServiceProvider _serviceProvider;
    private readonly AbpSmsOptions _options;

    public SmsProviderFactory(IServiceProvider serviceProvider, IOptions<AbpSmsOptions> options)
    {
        _serviceProvider = serviceProvider;
        _options = options.Value;
    }

    public ISmsSender Create(string providerName)
    {
        var configuration = _options.Providers.GetConfiguration(providerName);

        // Throws InvalidOperationException when no ISmsSender is registered under providerName.
        var smsSender = _serviceProvider.GetRequiredKeyedService<ISmsSender>(providerName);

        if (smsSender is IConfigurableSmsSender configurableSmsSender)
        {
            configurableSmsSender.Configure(configuration);
        }

        return smsSender;
    }
}
