/*
 * Validates and maps request DTOs through reflection. PropertyRequiredValidation flags each empty
 * property named by an expression. PropertyValidation runs business rules in order and reports the
 * first one that matches. Both write a BadRequest with a localized message into the shared
 * StatusDto. ToDictionary and FromDictionary turn public properties into strings and back, and
 * TryConvertFromString parses each value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using LanroNix.Model.Dto;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Converter;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities.Attribute;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

/// <summary>
/// DataTransferObjectsExtension
///
/// Dto validation
/// </summary>
public static class DataTransferObjectsExtension
{
    #region PropertyRequiredValidation

    /// <summary>
    /// Properties are picked by name, not by the shape of the expression, so x =&gt; new { x.Name,
    /// x.Age } checks Name and Age. status.Set is called once for each empty property.
    /// </summary>
    public static void PropertyRequiredValidation<TClass, TValue>(this TClass source, StatusDto status,
        IStringLocalizer<SivitCareRes> localizer, Expression<Func<TClass, TValue>> propsExpression)
        where TClass : RaldezaDto
    {
        if (propsExpression == null) return;

        foreach (var prop in GetPropertyInfo(propsExpression))
        {
            var attr = prop.GetCustomAttributes<LocalizerAttribute>().FirstOrDefault();
            // The label comes from the property's LocalizerAttribute key; without that attribute,
            // the literal "Name" goes into the message.
            var propName = attr != null ? localizer[attr.Key] : "Name";
            var value = prop.GetValue(source); // source
            if (value == null || !ValueValidByType(prop, value))
                status.Set(HttpStatusCode.BadRequest, localizer["MustHaveAValue", propName]);
        }
    }

    /// <summary>
    /// validasyon 0 olamaz, boþ olamaz kontrolüyle yapýlýyor öncelik, ileride faklý durumlar eklenebilir.
    /// </summary>
    /// <param name="prop"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private static bool ValueValidByType(PropertyInfo prop, object value)
    {
        // An int or int? holding 0 counts as empty, so a required id of 0 fails; whitespace-only
        // strings fail the same way empty ones do.
        if ((prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?)) && value.ConvertTo<int>() == 0)
            return false;

        if (prop.PropertyType == typeof(string) && string.IsNullOrWhiteSpace(value as string))
            return false;

        // Only non-nullable DateTime is compared with default; any type not listed here passes
        // once it is non-null.
        if (prop.PropertyType == typeof(DateTime) && value.ConvertTo<DateTime>() == default(DateTime))
            return false;

        return true;
    }

    /// <summary>
    /// Expressin parametre'den patch dto'ya gelen property name değerlerinin control'ü için kullanýlýyor
    /// EmptyTeskontrolleri için
    /// </summary>
    /// <param name="propsExpression"></param>
    /// <typeparam name="TClass"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    /// <returns></returns>
    private static IEnumerable<PropertyInfo> GetPropertyInfo<TClass, TValue>(
        Expression<Func<TClass, TValue>> propsExpression)
    {
        // Names come from the body's result type, so an anonymous-type body yields its member
        // names. These are matched against TClass properties that are readable, writable and of a
        // public type.
        var props = propsExpression.Body.Type.GetProperties().Select(x => x.Name).ToList();
        return typeof(TClass).GetProperties().Where(p => p.CanWrite && p.CanRead && p.PropertyType.IsPublic && props.Contains(p.Name));
    }

    #endregion

    #region PropertyValidation

    /// <summary>
    /// Class nesnelerinin validation kontrolleri için burada checkliyoruz, 
    /// Note: Sadece class nesneleri için business kuralý yazýlan siniflerin validationlarý icin kullanýlýr
    /// </summary>
    /// <param name="source"></param>
    /// <param name="status"></param>
    /// <param name="localizer"></param>
    /// <param name="expression"></param>
    /// <typeparam name="TClass"></typeparam>
    public static void PropertyValidation<TClass>(this TClass source, StatusDto status,
        IStringLocalizer<SivitCareRes> localizer, params IEnumerable<DtoValid<TClass>> expression)
        where TClass : RaldezaDto
    {
        // Each rule is compiled and run against source in order, stopping at the first condition
        // that returns true; a null list reports nothing.
        var valid = expression?.FirstOrDefault(w => w.Expression.Compile().Invoke(source));

        if (valid != null)
            status.Set(HttpStatusCode.BadRequest,
                localizer[valid.Message, valid.MessageParam?.Compile().Invoke(source) ?? string.Empty]);
    }


    /// <summary>
    /// Dictionary
    /// </summary>
    /// <param name="source"></param>
    /// <typeparam name="TClass"></typeparam>
    /// <returns></returns>
    public static Dictionary<string, string> ToDictionary<TClass>(this TClass source) where TClass : class
    {
        var dict = new Dictionary<string, string>();
        // The runtime type's public properties are read, so a derived object adds its own. Null
        // values become empty strings, and Age = 5 becomes "5".
        foreach (var pi in source.GetType().GetProperties())
        {
            var value = pi.GetValue(source, null)?.ToString() ?? string.Empty;
            dict[pi.Name] = value;
        }

        return dict;
    }

    /// <summary>
    /// FromDictionary
    /// </summary>
    /// <param name="source"></param>
    /// <param name="dict"></param>
    /// <typeparam name="TClass"></typeparam>
    public static void FromDictionary<TClass>(this TClass source, Dictionary<string, string> dict) where TClass : class
    {
        // Only writable properties with a matching key are set; unmatched keys and values that
        // can't be converted are skipped.
        foreach (var pi in source.GetType().GetProperties())
            if (pi.CanWrite && dict.ContainsKey(pi.Name) && TryConvertFromString(pi.PropertyType, dict[pi.Name], out var value))
                pi.SetValue(source, value);
    }

    private static bool TryConvertFromString(Type type, string text, out object value)
    {
        value = null;
        if (type == typeof(string))
        {
            value = text;
            return true;
        }

        // Empty text means no value. A non-nullable value type such as int gets its default 0,
        // while nullable and reference types stay null, and both cases count as success.
        if (string.IsNullOrEmpty(text))
        {
            if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                value = Activator.CreateInstance(type);
            return true;
        }

        // Other types use their TypeDescriptor converter; malformed text like "abc" for int makes
        // ConvertFromString throw instead of returning false.
        var converter = TypeDescriptor.GetConverter(type);
        if (!converter.CanConvertFrom(typeof(string))) return false;
        value = converter.ConvertFromString(text);
        return true;
    }

    #endregion
}
