// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model.Dto.Abstractions;

/// <summary>Base of the data transfer objects.</summary>
public abstract class RaldezaDto
{
}

/// <summary>An answer that says whether it succeeded and, if not, why.</summary>
public interface IRaldezaResponse
{
    bool Success { get; set; }
    string ErrorMsg { get; set; }
}

/// <summary>An answer that may carry a warning ("uyarı").</summary>
public interface ICevapUyari
{
    bool Warning { get; set; }
    string WarningMessage { get; set; }
}
