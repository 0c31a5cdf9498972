// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model.Interfaces;

/// <summary>An entity or DTO with an integer key.</summary>
public interface IRaldezaIntId
{
    /// <summary>
    /// Has a setter, so code holding only this interface can assign the key.
    /// </summary>
    int Id { get; set; }
}

/// <summary>An entity or DTO with a string key.</summary>
public interface IRaldezaStrId
{
    string Id { get; set; }
}
