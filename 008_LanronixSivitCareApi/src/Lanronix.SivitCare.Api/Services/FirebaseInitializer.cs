/*
 * Creates the process-wide Firebase app once, on first access to DefaultInstance, with credentials
 * read from key.json in the application's base directory.
 */
using System.Runtime.CompilerServices;
using FirebaseAdmin;
using Google.Apis.Auth.OAuth2;

namespace Lanronix.SivitCare.Api.Services;

public static class FirebaseInitializer
{
    /// <summary>
    /// Lazy's default mode lets only one thread run the factory.
    /// </summary>
    private static readonly Lazy<FirebaseApp> lazyApp = new(InitializeFirebaseApp);
    public static FirebaseApp DefaultInstance => lazyApp.Value;

    private static FirebaseApp InitializeFirebaseApp()
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "key.json");
        return FirebaseApp.Create(new AppOptions()
        {
            Credential = GoogleCredential.FromFile(path)
        });
    }
}
