// Stand-in for FirebaseAdmin.Messaging (FirebaseAdmin package, not served here). Nothing leaves this machine:
// SendAsync checks the message as FCM does (exactly one target, data values not null) and records it in an
// in-process outbox; the message name it returns is built from the app's project and a sequence number.
namespace FirebaseAdmin.Messaging;

public sealed class Notification
{
    public string Title { get; set; }
    public string Body { get; set; }
    public string ImageUrl { get; set; }
}

public sealed class Message
{
    public string Token { get; set; }
    public string Topic { get; set; }
    public string Condition { get; set; }
    public Notification Notification { get; set; }
    public IReadOnlyDictionary<string, string> Data { get; set; }
}

public sealed class FirebaseMessaging
{
    private static readonly Dictionary<FirebaseApp, FirebaseMessaging> Instances = new();
    private static long _sequence;
    private readonly List<Message> _outbox = new();

    private FirebaseMessaging(FirebaseApp app) => App = app;

    public FirebaseApp App { get; }

    /// <summary>The messages accepted so far (newest last).</summary>
    public IReadOnlyList<Message> Outbox
    {
        get
        {
            lock (_outbox) return _outbox.ToList();
        }
    }

    public static FirebaseMessaging DefaultInstance => GetMessaging(FirebaseApp.DefaultInstance);

    public static FirebaseMessaging GetMessaging(FirebaseApp app)
    {
        ArgumentNullException.ThrowIfNull(app);
        lock (Instances)
        {
            if (!Instances.TryGetValue(app, out var messaging))
                Instances[app] = messaging = new FirebaseMessaging(app);
            return messaging;
        }
    }

    public Task<string> SendAsync(Message message) => SendAsync(message, CancellationToken.None);

    public Task<string> SendAsync(Message message, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(message);
        var targets = new[] { message.Token, message.Topic, message.Condition }.Count(t => !string.IsNullOrWhiteSpace(t));
        if (targets != 1)
            throw new ArgumentException("Exactly one of Token, Topic or Condition is required.");
        if (message.Data != null && message.Data.Any(d => d.Key == null || d.Value == null))
            throw new ArgumentException("Data keys and values must not be null.");
        if (message.Topic != null && !System.Text.RegularExpressions.Regex.IsMatch(message.Topic.Replace("/topics/", ""), @"^[a-zA-Z0-9-_.~%]+$"))
            throw new ArgumentException("Malformed topic name.");

        cancellationToken.ThrowIfCancellationRequested();
        lock (_outbox) _outbox.Add(message);
        var project = App.Options.ProjectId ?? App.Name;
        return Task.FromResult($"projects/{project}/messages/{Interlocked.Increment(ref _sequence)}");
    }
}
