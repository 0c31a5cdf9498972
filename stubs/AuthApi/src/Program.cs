// Stand-in for the HBYS auth gateway (the sign-in service is not rebuilt). Serves, under /auth:
//   POST api/v1/session/login                       {username, password, departmentId?, audienceId?} -> a JWT
//   GET  healthz                                     "Healthy" while the database answers
//   GET  api/v1/generic/version                      the version of this stand-in (VersionDto)
//   GET  api/v1/session/isActive                     200 for a valid token of a session it opened, else 401
//   GET  api/v1/user/current/permission/module/{code} 200 when the module is granted, 403 when not, 401 bad token
// Users, the signing key and the token lifetime come from the hbys database that the C4 server names.
using System.Reflection;
using AuthApi;
using LanroNix.Model.Dto;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = args,
    ContentRootPath = AppContext.BaseDirectory
});
builder.Services.AddSingleton<HbysAuthStore>();

var app = builder.Build();
var auth = app.MapGroup("/auth");

auth.MapPost("/api/v1/session/login", async (LoginRequest request, HttpContext context, HbysAuthStore store) =>
{
    if (string.IsNullOrWhiteSpace(request?.Username))
        return Results.Problem(title: "Username is required", statusCode: StatusCodes.Status400BadRequest);
    var culture = context.Request.Headers["RaldezaCultureInfo"].ToString();
    var result = await store.LoginAsync(request, culture);
    return result.Error == null
        ? Results.Ok(result.Token)
        : Results.Problem(title: result.Error, statusCode: result.StatusCode);
});

auth.MapGet("/healthz", async (HbysAuthStore store) =>
    await store.IsDatabaseUpAsync() ? Results.Text("Healthy") : Results.Text("Unhealthy", statusCode: StatusCodes.Status503ServiceUnavailable));

auth.MapGet("/api/v1/generic/version", () => Results.Ok(new VersionDto(Assembly.GetExecutingAssembly().GetName().Version)));

auth.MapGet("/api/v1/session/isActive", async (HttpContext context, HbysAuthStore store) =>
{
    var session = await store.ValidateAsync(BearerToken(context));
    return session == null ? Results.Unauthorized() : Results.Ok(new { session.Sid, session.UserId });
});

auth.MapGet("/api/v1/user/current/permission/module/{code:int}", async (int code, HttpContext context, HbysAuthStore store) =>
{
    var session = await store.ValidateAsync(BearerToken(context));
    if (session == null)
        return Results.Unauthorized();
    return store.IsModuleGranted(code)
        ? Results.Ok(new { session.UserId, ModuleCode = code })
        : Results.Problem(title: $"Module {code} is not granted", statusCode: StatusCodes.Status403Forbidden);
});

app.Run();

static string BearerToken(HttpContext context)
{
    var header = context.Request.Headers.Authorization.ToString();
    return header.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? header[7..].Trim() : null;
}
