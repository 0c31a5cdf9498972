/*
 * Sends an email through SMTP using settings that are stored as institution constants. The
 * overloads without an institution use the current user's institution. Those without a message
 * hook use DefaultMessageAction. Every path reaches InternalSendAsync, which checks the settings,
 * builds the client and message, runs the hook and then sends.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class EmailSvc : IEmailSvc
  {
    private readonly IConstantsCoreSvc _constantCoreSvc;
    private readonly ICurrentUserSvc _curUser;

    public EmailSvc(IConstantsCoreSvc constantCoreSvc, ICurrentUserSvc curUser)
    {
      _constantCoreSvc = constantCoreSvc;
      _curUser = curUser;
    }

    public async Task SendAsync(int institutionId, string subject, string body, string to, Action<MailMessage> messageAction)
    {
      // Each setting is a separate constant lookup; after the first send these are served from the
      // cache. The sender address is the same mail_kullanici_adi constant as the login name.
      var config = new MailConfig
      {
        Host = await _constantCoreSvc.GetAsStringAsync(institutionId, "smtp_server"),
        Port = await _constantCoreSvc.GetAsIntAsync(institutionId, "smtp_port"),
        EnableSsl = await _constantCoreSvc.GetAsBooleanAsync(institutionId, "smtp_ssl_kullan"),
        Username = await _constantCoreSvc.GetAsStringAsync(institutionId, "mail_kullanici_adi"),
        Password = await _constantCoreSvc.GetAsStringAsync(institutionId, "mail_sifre"),
        From = await _constantCoreSvc.GetAsStringAsync(institutionId, "mail_kullanici_adi")
      };

      await InternalSendAsync(config, subject, body, to, messageAction);
    }

    public async Task SendAsync(int institutionId, string subject, string body, string to)
    {
      await SendAsync(institutionId, subject, body, to, DefaultMessageAction);
    }

    public async Task SendAsync(string subject, string body, string to, Action<MailMessage> messageAction)
    {
      await SendAsync(_curUser.InstutionId, subject, body, to, messageAction);
    }

    public async Task SendAsync(string subject, string body, string to)
    {
      await SendAsync(subject, body, to, DefaultMessageAction);
    }

    private async Task InternalSendAsync(MailConfig config, string subject, string body, string to, Action<MailMessage> messageAction)
    {
      // Constants that are missing come back as null or 0, so an unconfigured institution fails
      // here with ArgumentException before any connection is made. A blank recipient fails the
      // same way.
      if (config.Port <= 0 ||
          string.IsNullOrWhiteSpace(config.Host) ||
          string.IsNullOrWhiteSpace(config.Username) ||
          string.IsNullOrWhiteSpace(config.Password) ||
          string.IsNullOrWhiteSpace(config.From) ||
          string.IsNullOrWhiteSpace(to))
        throw new ArgumentException("Failed to send an email. Smtp server did not configured or the email address to be sent is empty string");

      using var smtpClient = new SmtpClient
      {
        Host = config.Host,
        Port = config.Port,
        EnableSsl = config.EnableSsl,
        Credentials = new NetworkCredential(config.Username, config.Password)
      };

      using var message = new MailMessage(config.From, to, subject, body);
      // The hook runs after the message is built and before sending, so it can change any
      // property, such as IsBodyHtml, recipients or attachments.
      messageAction?.Invoke(message);
      await smtpClient.SendMailAsync(message);
    }

    private void DefaultMessageAction(MailMessage message)
    {
      // The check lower-cases the body, so "<HTML><body>…" is sent as HTML, while " <html>" with a
      // leading space stays plain text.
      if (message.Body.ToLowerInvariant().StartsWith("<html"))
        message.IsBodyHtml = true;
    }


    private class MailConfig
    {
      public string Host { get; set; }
      public int Port { get; set; }
      public bool EnableSsl { get; set; }
      public string Username { get; set; }
      public string Password { get; set; }
      public string From { get; set; }
    }
  }
}
