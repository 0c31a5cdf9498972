/*
 * Sends an email with a subject, body and recipient, optionally for a given institution, with an
 * optional callback that receives the MailMessage.
 */
using System;
using System.Net.Mail;
using System.Threading.Tasks;

namespace LanroNix.AspNetCore.Hbys.Services.Contracts;

public interface IEmailSvc
{
    
    Task SendAsync(int institutionId, string subject, string body, string to,
        Action<MailMessage>? messageAction);

    Task SendAsync(int institutionId, string subject, string body, string to);

    Task SendAsync(string subject, string body, string to,
        Action<MailMessage>? messageAction);

    Task SendAsync(string subject, string body, string to);
}
