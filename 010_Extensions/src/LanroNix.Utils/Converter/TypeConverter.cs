#region

using System;
using System.Globalization;

#endregion

namespace LanroNix.Utils.Converter
{
    /// <summary>
    /// Tip dönüşümleri. ConvertTo ve toBoolean hem statik hem de uzantı (extension) olarak çağrılır.
    /// </summary>
    public static class TypeConverter
    {
        /// <summary>
        /// Değeri T tipine çevirir; null, DBNull ya da çevrilemeyen değer için default(T) döner.
        /// Metin dönüşümleri kültürden bağımsızdır (InvariantCulture).
        /// </summary>
        public static T ConvertTo<T>(this object value)
        {
            if (value == null || value == DBNull.Value)
                return default;
            if (value is T same)
                return same;

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type == typeof(bool) && value is string s)
                    return (T)(object)s.toBoolean();
                if (type.IsEnum)
                    return (T)(value is string e ? Enum.Parse(type, e, true) : Enum.ToObject(type, value));
                return (T)System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException or ArgumentException)
            {
                return default;
            }
        }

        /// <summary>
        /// Sayısal bir tip mi (Nullable dahil)?
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            if (type == null)
                return false;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return false;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Veritabanı bayrağını bool'a çevirir: "T"/"F" (HBYS bayrakları), "E"/"H", "1"/"0", "true"/"false".
        /// Boş ya da tanınmayan değer false döner.
        /// </summary>
        public static bool toBoolean(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            string v = value.Trim();
            if (bool.TryParse(v, out bool b))
                return b;
            return v.Equals("T", StringComparison.OrdinalIgnoreCase)
                   || v.Equals("E", StringComparison.OrdinalIgnoreCase)
                   || v == "1";
        }

        /// <summary>
        /// </summary>
        public static decimal toDecimal(double value)
        {
            return ConvertTo<decimal>(value);
        }

        /// <summary>
        /// null ise null, değilse int karşılığı.
        /// </summary>
        public static int? toInt(decimal? value)
        {
            return value.HasValue ? ConvertTo<int>(value.Value) : null;
        }
    }
}
