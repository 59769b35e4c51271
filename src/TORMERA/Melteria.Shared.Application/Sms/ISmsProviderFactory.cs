/*
 * Gives an SMS sender chosen by its provider name.
 */
using Volo.Abp.Sms;

namespace Melteria.Shared.SMS;

public interface ISmsProviderFactory
{
    ISmsSender Create(string providerName);
}
