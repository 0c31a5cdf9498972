/*
 * Checks request DTO properties by reflection before an action runs. For every action argument
 * that is a RaldezaDto, each non-null public property is tested: an enum value must be a defined
 * member, and a DateTime must be strictly after 1900-01-01 00:00 and at most one minute past the
 * local clock, unless the matching ignore attribute marks the property. Each property records at
 * most its first failure in ModelState, under the property name. The filter does not end the
 * request itself.
 */
using System;
using System.Reflection;
using Lanronix.SivitCare.Api.Model.Attribute;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Lanronix.SivitCare.Api.Middleware.ActionFilter;

public class ModelStateFeatureActionFilter : IActionFilter
{
    public void OnActionExecuting(ActionExecutingContext context)
    {
        foreach (var (key, val) in context.ActionArguments)
        {
            if (val is not RaldezaDto requestDto) continue;

            var properties = requestDto.GetType().GetProperties();

            foreach (var info in properties)
            {
                var value = info.GetValue(requestDto, null);

                if (value == null) continue;

                // Unwraps Nullable<T>, so a DateTime? or a nullable enum is checked like its base
                // type.
                var type = GetUnderlyingType(info);

                if (type == null) continue;

                // Enum.IsDefined rejects numbers that have no named member, for example 99 when
                // the enum's values stop at 3.
                if (type.IsEnum && !Enum.IsDefined(type, value))
                {
                    context.ModelState.AddModelError(info.Name, $"The value '{value}' is invalid");
                    continue;
                }

                if (IsTypeDatetime<IgnoreMinDateValidationAttribute>(type, info) && !MinDateValidation(value))
                {
                    context.ModelState.AddModelError(info.Name, errorMessage: "Must be greater than the minimum date");
                    continue;
                }

                if (IsTypeDatetime<IgnoreMaxDateValidationAttribute>(type, info) && MaxDateValidation(value))
                    context.ModelState.AddModelError(info.Name, errorMessage: "Must be less than the maximum date");
            }
        }
    }

    public void OnActionExecuted(ActionExecutedContext context)
    {
    }


    private static Type GetUnderlyingType(PropertyInfo prop)
        => Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

    private static bool MinDateValidation(object date)
        => Convert.ToDateTime(value: date) > new DateTime(year: 1900, month: 1, day: 1);

    /// <summary>
    /// A true result means the date is invalid: with the clock at exactly 12:03, 12:05 fails and
    /// 12:04 passes.
    /// </summary>
    private static bool MaxDateValidation(object date)
        => Convert.ToDateTime(value: date) > DateTime.Now.AddMinutes(value: 1);

    private static bool IsTypeDatetime<TAttribute>(Type type, MemberInfo prop) where TAttribute : Attribute
        => type == typeof(DateTime) && IgnoreValidation<TAttribute>(prop);

    private static bool IgnoreValidation<TAttribute>(MemberInfo prop) where TAttribute : Attribute
        => prop.GetCustomAttribute<TAttribute>() == null;
}
