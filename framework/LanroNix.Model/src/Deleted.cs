// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model;

/// <summary>The value of a soft-delete column (<c>DELETED</c>).</summary>
public enum Deleted
{
    Active = 0,
    Deleted = 1
}
