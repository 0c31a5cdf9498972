// AuthGateway: the auth gateway stand-in (stubs/AuthApi, http://127.0.0.1:5102/auth) for the Inpatient API tests:
// SignInAsync returns the JWT that the stand-in issues for a user of the database (AuthApiFixture starts it).
using Backend.Tests.Hbys;

namespace Backend.Tests.Inpatient.Api;

public static class AuthGateway
{
    public static Task<string> SignInAsync(string username, string password) => AuthApiFixture.SignInAsync(username, password);
}
