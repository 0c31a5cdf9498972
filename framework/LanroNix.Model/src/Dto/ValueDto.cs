// Part of the LanroNix.Model framework package (not served): written from its callers.
namespace LanroNix.Model.Dto;

/// <summary>One column named "Value", the row type of scalar raw SQL queries.</summary>
public class ValueDto<T>
{
    public T Value { get; set; }
}
