/*
 * Sends an SMS through VictoryLink as one HTTP GET that carries the URL-encoded account, sender,
 * receiver and text. Any reply body other than "0" counts as a failure.
 */
using System.Web;
using Melteria.Shared.Sms;
using Volo.Abp.Sms;

namespace Melteria.Shared.VictoryLinkSmsProvider;

public class VictoryLinkSmsSender(IHttpClientFactory httpClientFactory) : SmsSenderBase<VictoryLinkConfiguration>
{
    public override async Task SendAsync(SmsMessage smsMessage)
    {
        // In testing mode every message goes to TestNumber instead of its recipient.
        var receiver = Configuration.TestingMode ? Configuration.TestNumber : smsMessage.PhoneNumber;
        var result = await httpClientFactory.CreateClient().GetStringAsync($"{Configuration.Url}?UserName={HttpUtility.UrlEncode(Configuration.UserId)}&Password={HttpUtility.UrlEncode(Configuration.Password)}&SMSSender={HttpUtility.UrlEncode(Configuration.Sender)}&SMSReceiver={HttpUtility.UrlEncode(receiver)}&SMSText={HttpUtility.UrlEncode(smsMessage.Text)}").ConfigureAwait(false);
        // The comparison is exact, so a reply of "-1", or of "0" with a trailing newline, throws
        // "VictoryLink did not send the SMS: -1" or the same with that reply.
        if (result != "0")
        {
            throw new Exception($"VictoryLink did not send the SMS: {result}");
        }
    }
}
