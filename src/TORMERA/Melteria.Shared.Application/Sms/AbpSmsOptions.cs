/*
 * Keeps SMS provider settings by provider name, with Configure building a typed settings object,
 * filling it through the callback and storing it.
 */
namespace Melteria.Shared.Sms;

public class AbpSmsOptions
{
    public SmsProviders Providers { get; } = new();

    public class SmsProviders : Dictionary<string, SmsProviderConfiguration>
    {
        public void Configure<TConfiguration>(string name, Action<TConfiguration> configure)
            where TConfiguration : SmsProviderConfiguration, new()
        {
            var configuration = new TConfiguration();
            configure(configuration);
            // The indexer replaces any earlier entry with the same name.
            this[name] = configuration;
        }

        /// <summary>
        /// An unknown name yields null despite the non-null return type.
        /// </summary>
        public SmsProviderConfiguration GetConfiguration(string name) => this.GetValueOrDefault(name)!;
    }
}
