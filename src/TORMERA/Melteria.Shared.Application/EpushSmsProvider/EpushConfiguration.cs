/*
 * Epush settings, adding nothing to the shared provider fields.
 */
using Melteria.Shared.Sms;

namespace Melteria.Shared.EpushSmsProvider;

public class EpushConfiguration : SmsProviderConfiguration;
