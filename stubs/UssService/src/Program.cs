// Stand-in for the USS web service (SOAP 1.1, BasicHttpBinding): a SoapCore endpoint at /USSWS.svc over the USS
// contract (IUSSWS, http://tempuri.org/), answering UssPaketKayit and UssVeriSetiSil from the hbys database.
using SoapCore;
using UssService;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions
{
    Args = args,
    ContentRootPath = AppContext.BaseDirectory
});
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IUSSWS>(new UssWs(builder.Configuration.GetConnectionString("Hbys")));

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<IUSSWS>(opt =>
{
    opt.Path = "/USSWS.svc";
    opt.EncoderOptions = new[] { new SoapEncoderOptions() };
    opt.SoapSerializer = SoapSerializer.DataContractSerializer;
});

app.Run();
