// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
namespace LanroNix.EntityFrameworkCore.Abstractions;

/// <summary>Base of the entities.</summary>
public abstract class RaldezaEntity
{
}
