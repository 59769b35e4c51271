/*
 * Sends an SMS through Epush as one HTTP GET whose query carries the URL-encoded account, sender,
 * receiver and text. The reply body is discarded, so only a non-success status, which makes
 * GetStringAsync throw, fails the send.
 */
using System.Web;
using Melteria.Shared.Sms;
using Volo.Abp.Sms;

namespace Melteria.Shared.EpushSmsProvider;

public class EpushSmsSender(IHttpClientFactory httpClientFactory) : SmsSenderBase<EpushConfiguration>
{
    public override async Task SendAsync(SmsMessage smsMessage)
    {
        // In testing mode every message goes to TestNumber instead of its recipient.
        var receiver = Configuration.TestingMode ? Configuration.TestNumber : smsMessage.PhoneNumber;
        await httpClientFactory.CreateClient().GetStringAsync($"{Configuration.Url}?username={HttpUtility.UrlEncode(Configuration.UserId)}&password={HttpUtility.UrlEncode(Configuration.Password)}&from={HttpUtility.UrlEncode(Configuration.Sender)}&to={HttpUtility.UrlEncode(receiver)}&message={HttpUtility.UrlEncode(smsMessage.Text)}").ConfigureAwait(false);
    }
}
