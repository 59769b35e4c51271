/*
 * Settings shared by each SMS provider, with every string defaulting to empty. TestingMode makes
 * both senders send to TestNumber instead of the message's recipient.
 */
namespace Melteria.Shared.Sms;

public class SmsProviderConfiguration
{
    public string UserId { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string Sender { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
    public bool TestingMode { get; set; }
    public string TestNumber { get; set; } = string.Empty;
}
