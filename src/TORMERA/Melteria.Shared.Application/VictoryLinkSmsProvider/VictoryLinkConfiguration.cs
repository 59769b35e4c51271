/*
 * VictoryLink settings, adding nothing to the shared provider fields.
 */
using Melteria.Shared.Sms;

namespace Melteria.Shared.VictoryLinkSmsProvider;

public class VictoryLinkConfiguration : SmsProviderConfiguration;
