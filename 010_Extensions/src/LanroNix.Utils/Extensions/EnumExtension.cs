/*
 * Reads the DescriptionAttribute text of an enum value through the OpenAPI GetAttributeOfType
 * helper, returning null when the value carries no such attribute.
 */
#region

using System;
using System.ComponentModel;
using Microsoft.OpenApi.Extensions;

#endregion

namespace LanroNix.Utils.Extensions
{
    /// <summary>
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// </summary>
        /// <param name="enumeration"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum enumeration)
        {
            DescriptionAttribute attribute = enumeration.GetAttributeOfType<DescriptionAttribute>();
            return attribute?.Description;
        }
    }
}
