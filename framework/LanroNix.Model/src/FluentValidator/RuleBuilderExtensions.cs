// Part of the LanroNix.Model framework package (not served): written from its callers.
using FluentValidation;

namespace LanroNix.Model.FluentValidator;

public static class RuleBuilderExtensions
{
    /// <summary>The record that the property points at is not in the database.</summary>
    public static IRuleBuilderOptions<T, TProperty> WithMessageNotFound<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule) =>
        rule.WithMessage("{PropertyName}: record not found in the database");
}
