// Stand-in for FirebaseAdmin.FirebaseApp / AppOptions (FirebaseAdmin package, not served here).
using Google.Apis.Auth.OAuth2;

namespace FirebaseAdmin;

public sealed class AppOptions
{
    public GoogleCredential Credential { get; set; }
    public string ProjectId { get; set; }
}

public sealed class FirebaseApp
{
    private const string DefaultName = "[DEFAULT]";
    private static readonly Dictionary<string, FirebaseApp> Apps = new();
    private static readonly object Lock = new();

    private FirebaseApp(string name, AppOptions options)
    {
        Name = name;
        Options = options;
    }

    public string Name { get; }
    public AppOptions Options { get; }

    public static FirebaseApp DefaultInstance
    {
        get
        {
            lock (Lock) return Apps.GetValueOrDefault(DefaultName);
        }
    }

    public static FirebaseApp Create(AppOptions options) => Create(options, DefaultName);

    public static FirebaseApp Create(AppOptions options, string name)
    {
        // Null options, or options without a credential, throw in this stub; the real
        // FirebaseApp.Create falls back to application default credentials when options are null.
        if (options?.Credential == null)
            throw new ArgumentException("FirebaseApp needs AppOptions with a credential.", nameof(options));

        lock (Lock)
        {
            if (Apps.ContainsKey(name))
                throw new ArgumentException($"FirebaseApp named {name} already exists.");
            var app = new FirebaseApp(name, options);
            Apps[name] = app;
            return app;
        }
    }
}
