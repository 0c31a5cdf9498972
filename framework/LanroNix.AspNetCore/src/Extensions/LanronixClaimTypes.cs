// Part of the LanroNix.AspNetCore framework package (not served): written from its callers.
namespace LanroNix.AspNetCore.Extensions;

/// <summary>The claim types of the HBYS token that have no standard <see cref="System.Security.Claims.ClaimTypes"/>.</summary>
public static class LanronixClaimTypes
{
    private const string Root = "http://welnoren.com/ws/2019/12/identity/claims/";

    /// <summary>The institution (SABIT_KURUM_ID) of the signed-in user.</summary>
    public const string CInstutionId = Root + "InstutionId";

    /// <summary>The first name of the user (the full name is ClaimTypes.GivenName, the surname ClaimTypes.Surname).</summary>
    public const string CName = Root + "Name";

    /// <summary>The language (RALDEZA_DB_CULTURE row) of the session.</summary>
    public const string CDilId = Root + "DilId";

    /// <summary>The client application the token was issued for.</summary>
    public const string CAudienceId = Root + "AudienceId";

    /// <summary>The department (SERVIS row) the user signed in to, and its name.</summary>
    public const string CActiveDepartmentId = Root + "ActiveDepartmentId";

    public const string CActiveDepartmentName = Root + "ActiveDepartmentName";
}
