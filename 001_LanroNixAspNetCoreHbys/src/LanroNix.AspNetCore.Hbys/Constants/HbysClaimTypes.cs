namespace LanroNix.AspNetCore.Hbys.Constants;

/// <summary>
/// Claim type keys. A value must match the claim type in the token exactly.
/// </summary>
public static class HbysClaimTypes
{
    /// <summary>
    /// Gelen istekten Institution id almayı sağlıyor
    /// </summary>
    public const string InstutionId = "http://welnoren.com/ws/2019/12/identity/claims/InstutionId";
}
