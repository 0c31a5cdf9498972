using LanroNix.Model.Enums;

namespace LanroNix.C4Client.Dto;

/// <summary>
/// C4 sunucusunun bir şema için verdiği bağlantı bilgisi (C4Service.C4DataInfo'nun karşılığı).
/// </summary>
public class C4DataInfoDto
{
    /// <summary>
    /// Copied from the wire enums by numeric value, so both enums must keep the server's numbering.
    /// </summary>
    public RaldezaSchemaType SchemaType { get; set; }
    public RaldezaDatabaseType DataBaseType { get; set; }
    public string ConStr { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    /// <summary>
    /// Null when the server sends no pool settings.
    /// </summary>
    public C4PoolInfoDto PoolInfo { get; set; }
    public string KurumKodu { get; set; }
    public string Culture { get; set; }
    public bool IsSuccess { get; set; }
}

/// <summary>
/// Bağlantı havuzu ayarları (C4Service.C4PoolInfo'nun karşılığı).
/// </summary>
public class C4PoolInfoDto
{
    public bool Pooling { get; set; }
    public int MinPoolSize { get; set; }
    public int MaxPoolSize { get; set; }
    public int ConnectionTimeout { get; set; }
    public int ConnectionLifeTime { get; set; }
}
