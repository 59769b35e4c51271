/*
 * Lets a sender take provider settings after it exists.
 */
namespace Melteria.Shared.Sms;

public interface IConfigurableSmsSender
{
    void Configure(SmsProviderConfiguration configuration);
}
