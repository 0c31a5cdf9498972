// Stand-in for the C4 server: a SoapCore service at /C4Servis on the address in appsettings.json ("Urls",
// http://127.0.0.1:5101), answering from the "C4Server" section.
using System.Text;
using C4Server;
using SoapCore;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = args,
    ContentRootPath = AppContext.BaseDirectory
});
builder.Services.Configure<C4ServerSettings>(builder.Configuration.GetSection("C4Server"));
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IC4Servis, C4Servis>();

var app = builder.Build();

// HTTP Basic credentials on the SOAP calls, when the settings name a user (the client sends them after the
// challenge); a plain GET (the service page, as health checks read it) needs none.
var settings = builder.Configuration.GetSection("C4Server").Get<C4ServerSettings>() ?? new C4ServerSettings();
app.Use(async (context, next) =>
{
    if (!string.IsNullOrEmpty(settings.Username) && !HttpMethods.IsGet(context.Request.Method))
    {
        var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{settings.Username}:{settings.Password}"));
        if (context.Request.Headers.Authorization.ToString() != expected)
        {
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            context.Response.Headers.WWWAuthenticate = "Basic realm=\"C4Servis\"";
            return;
        }
    }
    await next();
});

((IApplicationBuilder)app).UseSoapEndpoint<IC4Servis>(opt =>
{
    opt.Path = "/C4Servis";
    opt.EncoderOptions = new[] { new SoapEncoderOptions() };
    opt.SoapSerializer = SoapSerializer.DataContractSerializer;
});

app.Run();
