// SmtpSink: a tiny SMTP listener on 127.0.0.1 (a free port) that keeps every message it is given, for the e-mail
// test. It speaks the part of SMTP that System.Net.Mail.SmtpClient uses without TLS and without AUTH.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Backend.Tests.Hbys;

/// <summary>
/// Opens its listener in the constructor and serves each connection on its own task. Messages from
/// any connection land in Messages, where a test can wait for them.
/// </summary>
public sealed class SmtpSink : IDisposable
{
    /// <summary>
    /// Port 0 lets the operating system pick a free port; Port reads the port actually bound after
    /// Start.
    /// </summary>
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private readonly CancellationTokenSource _stop = new();

    public SmtpSink()
    {
        _listener.Start();
        // The accept loop is started and not awaited, so the constructor returns as soon as the
        // listener is open.
        _ = AcceptLoopAsync();
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public BlockingCollection<Message> Messages { get; } = new();

    public record Message(string From, List<string> To, string Data);

    /// <summary>
    /// Any exception from accepting, including the cancellation or listener stop done by Dispose,
    /// ends the loop quietly.
    /// </summary>
    private async Task AcceptLoopAsync()
    {
        while (!_stop.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync(_stop.Token);
            }
            catch (Exception)
            {
                return;
            }
            // Connections are not awaited, so several clients can be served at once.
            _ = ServeAsync(client);
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using var _ = client;
        using var stream = client.GetStream();
        using var reader = new StreamReader(stream, Encoding.ASCII);
        // AutoFlush sends each reply before the next command is read, and NewLine makes every
        // reply end in CR LF.
        using var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
        await writer.WriteLineAsync("220 localhost SMTP sink");
        string from = null;
        var to = new List<string>();
        string line;
        while ((line = await reader.ReadLineAsync()) != null)
        {
            // Only the first four characters, upper-cased, pick the reply, so "mail FROM:<a@x>"
            // counts as MAIL; shorter lines are compared whole.
            string command = line.Length >= 4 ? line[..4].ToUpperInvariant() : line.ToUpperInvariant();
            switch (command)
            {
                case "EHLO":
                case "HELO":
                    await writer.WriteLineAsync("250 localhost");
                    break;
                case "MAIL":
                    // The address is everything after the first colon, trimmed, so "MAIL FROM:
                    // <a@x>" keeps "<a@x>" with its brackets.
                    from = line[(line.IndexOf(':') + 1)..].Trim();
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "RCPT":
                    to.Add(line[(line.IndexOf(':') + 1)..].Trim());
                    await writer.WriteLineAsync("250 OK");
                    break;
                case "DATA":
                    await writer.WriteLineAsync("354 End data with <CR><LF>.<CR><LF>");
                    var data = new StringBuilder();
                    // Lines are collected until a lone dot. A leading doubled dot loses one dot,
                    // so "..x" is stored as ".x".
                    while ((line = await reader.ReadLineAsync()) != null && line != ".")
                        data.AppendLine(line.StartsWith("..") ? line[1..] : line);
                    // The recipient list is copied, so the stored message does not share the
                    // connection's list.
                    Messages.Add(new Message(from, new List<string>(to), data.ToString()));
                    await writer.WriteLineAsync("250 OK queued");
                    break;
                case "QUIT":
                    await writer.WriteLineAsync("221 Bye");
                    return;
                // Any other command, such as RSET or NOOP, just gets 250 OK.
                default:
                    await writer.WriteLineAsync("250 OK");
                    break;
            }
        }
    }

    public void Dispose()
    {
        _stop.Cancel();
        _listener.Stop();
    }
}
