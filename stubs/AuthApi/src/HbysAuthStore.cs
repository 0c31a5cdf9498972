// Stand-in for the HBYS auth gateway: signs users of the hbys database in, and checks the tokens it issued.
using System.Collections.Concurrent;
using System.Security.Claims;
using System.Text;
using LanroNix.C4Client;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Extensions.C4DbConnector;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace AuthApi;

public class LoginRequest
{
    public string Username { get; set; }
    public string Password { get; set; }

    /// <summary>The department (SERVIS.SIRANO) to sign in to; none when 0.</summary>
    public int DepartmentId { get; set; }

    /// <summary>The client application the token is for.</summary>
    public int AudienceId { get; set; }
}

public class LoginToken
{
    public string Token { get; set; }
    public DateTime Expires { get; set; }
}

public record LoginResult(LoginToken Token, string Error = null, int StatusCode = StatusCodes.Status200OK);

public record Session(int Sid, int UserId);

/// <summary>
/// The sign-in and the token checks. The signing key is RALDEZA_PARAMETRE.TOKEN_SECRET_KEY + "_" + the institution
/// code of the C4 server, and the lifetime TOKEN_EXPIRE_MINUTE, exactly as 001 ConfigureHbysOptions reads them; the
/// database is the one the C4 server gives for the Default schema. Sessions live as long as this process.
/// </summary>
public class HbysAuthStore
{
    // The claim types that 001 CurrentUserSvc reads (LanroNix.AspNetCore.Extensions.LanronixClaimTypes).
    private const string ClaimRoot = "http://welnoren.com/ws/2019/12/identity/claims/";

    private readonly IConfiguration _configuration;
    private readonly ILoggerFactory _loggerFactory;
    private readonly JsonWebTokenHandler _handler = new();
    private readonly ConcurrentDictionary<int, Session> _sessions = new();
    private int _lastSid;

    public HbysAuthStore(IConfiguration configuration, ILoggerFactory loggerFactory)
    {
        _configuration = configuration;
        _loggerFactory = loggerFactory;
    }

    public bool IsModuleGranted(int moduleCode) =>
        (_configuration.GetSection("AuthApi:GrantedModules").Get<int[]>() ?? Array.Empty<int>()).Contains(moduleCode);

    public async Task<bool> IsDatabaseUpAsync()
    {
        try
        {
            await using var db = await OpenDatabaseAsync();
            return await db.Context.Database.SqlScalarAsync("SELECT 1", Array.Empty<string>()) != null;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public async Task<LoginResult> LoginAsync(LoginRequest request, string culture)
    {
        await using var db = await OpenDatabaseAsync();
        var database = db.Context.Database;

        var user = (await database.SqlQueryAsync<UserRow>(
            "SELECT \"SIRA_NO\" AS \"Id\", \"SABIT_KURUM_ID\" AS \"KurumId\", \"AD_SOYAD\" AS \"AdSoyad\", " +
            "\"GIRIS_SIFRE\" AS \"Sifre\", \"YONETIM_MODULU\" AS \"Yonetim\" FROM \"KULLANICILAR\" " +
            "WHERE \"GIRIS_AD\" = @ad AND COALESCE(\"TURU\", 0) <> 1",
            new[] { "ad" }, new object[] { request.Username })).FirstOrDefault();
        if (user == null || (user.Sifre ?? "") != (request.Password ?? ""))
            return new LoginResult(null, "Invalid username or password", StatusCodes.Status401Unauthorized);

        string departmentName = null;
        if (request.DepartmentId > 0)
        {
            departmentName = (string)await database.SqlScalarAsync(
                "SELECT \"BOLUMU\" FROM \"SERVIS\" WHERE \"SIRANO\" = @id", new[] { "id" }, request.DepartmentId);
            if (departmentName == null)
                return new LoginResult(null, $"Department {request.DepartmentId} not found", StatusCodes.Status400BadRequest);
        }

        if (string.IsNullOrWhiteSpace(culture))
            culture = db.Culture;
        var dilId = await database.SqlScalarAsync(
            "SELECT \"SIRA_NO\" FROM \"RALDEZA_DB_CULTURE\" WHERE \"CULTURE\" = @c AND \"AKTIF\" = 1", new[] { "c" }, culture);

        var session = new Session(Interlocked.Increment(ref _lastSid), user.Id);
        string fullName = user.AdSoyad ?? "";
        int lastSpace = fullName.TrimEnd().LastIndexOf(' ');
        var claims = new List<Claim>
        {
            new(ClaimTypes.Sid, session.Sid.ToString()),
            new(ClaimTypes.NameIdentifier, user.Id.ToString()),
            new(ClaimTypes.Name, request.Username),
            new(ClaimTypes.GivenName, fullName),
            new(ClaimRoot + "Name", lastSpace > 0 ? fullName[..lastSpace] : fullName),
            new(ClaimTypes.Surname, lastSpace > 0 ? fullName[(lastSpace + 1)..].Trim() : ""),
            new(ClaimRoot + "InstutionId", (user.KurumId ?? 0).ToString()),
            new(ClaimRoot + "DilId", Convert.ToString(dilId ?? 0)),
            new(ClaimRoot + "AudienceId", request.AudienceId.ToString()),
            new(ClaimRoot + "ActiveDepartmentId", request.DepartmentId.ToString()),
            new(ClaimRoot + "ActiveDepartmentName", departmentName ?? "")
        };
        if (user.Yonetim == "T")
            claims.Add(new Claim(ClaimTypes.Role, "admin"));

        var expires = DateTime.UtcNow.AddMinutes(db.ExpireMinute);
        string token = _handler.CreateToken(new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(claims),
            NotBefore = DateTime.UtcNow,
            Expires = expires,
            SigningCredentials = new SigningCredentials(db.SigningKey, SecurityAlgorithms.HmacSha256)
        });
        _sessions[session.Sid] = session;
        return new LoginResult(new LoginToken { Token = token, Expires = expires });
    }

    /// <summary>The session of a token that this stand-in signed, that has not expired; otherwise null.</summary>
    public async Task<Session> ValidateAsync(string token)
    {
        if (string.IsNullOrEmpty(token))
            return null;
        await using var db = await OpenDatabaseAsync();
        var result = await _handler.ValidateTokenAsync(token, new TokenValidationParameters
        {
            IssuerSigningKey = db.SigningKey,
            ValidateIssuerSigningKey = true,
            ValidateIssuer = false,
            ValidateAudience = false,
            ValidateLifetime = true
        });
        if (!result.IsValid)
            return null;
        int.TryParse(result.ClaimsIdentity.FindFirst(ClaimTypes.Sid)?.Value, out int sid);
        return _sessions.TryGetValue(sid, out var session) ? session : null;
    }

    private async Task<HbysDatabase> OpenDatabaseAsync()
    {
        using var c4 = new C4SoapClient(_loggerFactory.CreateLogger<C4SoapClient>(), _configuration);
        var info = await c4.GetConnectionInfoAsync();
        var context = new DbContext(new DbContextOptionsBuilder().UseC4DataInfo(info).Options);
        var parameters = await context.Database.SqlQueryAsync<ParameterRow>(
            "SELECT \"AD\" AS \"Ad\", \"DEGER\" AS \"Deger\" FROM \"RALDEZA_PARAMETRE\" WHERE \"AD\" IN ('TOKEN_SECRET_KEY', 'TOKEN_EXPIRE_MINUTE')",
            Array.Empty<string>(), Array.Empty<object>());
        string secret = parameters.FirstOrDefault(p => p.Ad == "TOKEN_SECRET_KEY")?.Deger + "_" + info.KurumKodu;
        int.TryParse(parameters.FirstOrDefault(p => p.Ad == "TOKEN_EXPIRE_MINUTE")?.Deger, out int expireMinute);
        return new HbysDatabase(context, new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret)),
            expireMinute > 0 ? expireMinute : 60, info.Culture);
    }

    private sealed record HbysDatabase(DbContext Context, SymmetricSecurityKey SigningKey, int ExpireMinute, string Culture)
        : IAsyncDisposable
    {
        public ValueTask DisposeAsync() => Context.DisposeAsync();
    }

    private class UserRow
    {
        public int Id { get; set; }
        public int? KurumId { get; set; }
        public string AdSoyad { get; set; }
        public string Sifre { get; set; }
        public string Yonetim { get; set; }
    }

    private class ParameterRow
    {
        public string Ad { get; set; }
        public string Deger { get; set; }
    }
}
