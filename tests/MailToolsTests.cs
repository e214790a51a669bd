/*
 * Sends real mail through MailTools to a local SMTP server and inspects the stored messages.
 * SendEmail is expected on port 25 with the login given after STARTTLS, and SendAsync on port 587
 * with exactly one completion callback. Each test uses a fresh GUID as subject so Delivered finds
 * its own message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Update.Tool;
using Xunit;

// Needs the mail server stand-in: bash stubs/smtp.sh
public class MailToolsTests
{
    static string Delivered(string port, string subject)
    {
        // Single throws when no stored message, or more than one, carries the subject, so a lost
        // or duplicated send fails here.
        return Directory.GetFiles("/tmp/smtp-maildir/" + port + "/new").Select(File.ReadAllText)
            .Single(text => text.Contains("Subject: " + subject));
    }

    [Fact]
    public void SendEmailGoesFromSourceToTargetWithBodyAndAttachment()
    {
        var subject = Guid.NewGuid().ToString();
        var path = Path.Combine(Path.GetTempPath(), "update.zip");
        File.WriteAllText(path, "zip");
        var mail = new MailTools("to@example.com", "from@example.com", "secret", subject, "Update body");
        mail.Attachments(path);
        mail.SendEmail();

        var text = Delivered("25", subject);
        Assert.Contains("From: from@example.com", text);
        Assert.Contains("To: to@example.com", text);
        // The stand-in takes the login only after STARTTLS.
        Assert.Contains("X-Login: from@example.com", text);
        // The body is matched as the Base64 encoding of its UTF-8 bytes, not as plain text.
        Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Update body")), text);
        Assert.Contains("filename=update.zip", text);
    }

    [Fact]
    public async Task SendAsyncCallsTheHandlerOnceAndDelivers()
    {
        var subject = Guid.NewGuid().ToString();
        var calls = new List<AsyncCompletedEventArgs>();
        var completed = new TaskCompletionSource<bool>();
        new MailTools("to@example.com", "from@example.com", "secret", subject, "Update body")
            .SendAsync((sender, e) => { calls.Add(e); completed.SetResult(true); });
        // This holds the test until the callback fires; a second callback would throw from
        // SetResult.
        await completed.Task;

        var call = Assert.Single(calls);
        Assert.Equal("Test Message1", call.UserState);
        Assert.Null(call.Error);
        Assert.Contains("From: from@example.com", Delivered("587", subject));
    }
}
