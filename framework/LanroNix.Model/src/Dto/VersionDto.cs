// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model.Dto;

/// <summary>A program version, as the generic/version endpoints send it.</summary>
public class VersionDto : IComparable<VersionDto>
{
    public VersionDto()
    {
    }

    public VersionDto(string version)
    {
        VersionStr = version;
    }

    public VersionDto(Version version) : this(version?.ToString())
    {
    }

    public string VersionStr { get; set; }

    public int CompareTo(VersionDto other) =>
        Version.Parse(VersionStr ?? "0.0").CompareTo(Version.Parse(other?.VersionStr ?? "0.0"));

    public override string ToString() => VersionStr;
}
