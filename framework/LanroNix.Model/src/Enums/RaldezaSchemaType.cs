// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model.Enums;

/// <summary>The database schema a context works on; the C4 server gives the connection of each.</summary>
public enum RaldezaSchemaType
{
    Default = 0,
    Core = 1,
    Hbys = 2,
    Inpatient = 3,
    Logger = 4
}

/// <summary>The database server behind a connection.</summary>
public enum RaldezaDatabaseType
{
    Oracle = 0,
    Postgre = 1,
    Postgresql = Postgre,
    MsSql = 2
}
