using System;
using System.Collections.Generic;

namespace MitaLor
{
    /// <summary>
    /// Conversions between database NULL and .NET values. IsDbNull reads a column value;
    /// IsNull prepares a parameter value.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The column value as T, or defaultValue when it is DBNull or null. A value of another
        /// type (an int column read as long) is converted.
        /// </summary>
        public static T IsDbNull<T>(object value, T defaultValue)
        {
            if (value == null || value is DBNull)
                return defaultValue;
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public static T IsDbNull<T>(object value)
        {
            return IsDbNull(value, default(T));
        }

        public static T? NullableIsDbNull<T>(object value, T? defaultValue) where T : struct
        {
            return IsDbNull<T?>(value, defaultValue);
        }

        /// <summary>
        /// DBNull.Value when value is null or equals one of nullValues, else the value itself.
        /// </summary>
        public static object IsNull<T>(T value, params T[] nullValues)
        {
            if (value == null)
                return DBNull.Value;
            foreach (T nullValue in nullValues)
            {
                if (EqualityComparer<T>.Default.Equals(value, nullValue))
                    return DBNull.Value;
            }
            return value;
        }

        /// <summary>
        /// DBNull.Value when value has none.
        /// </summary>
        public static object IsNull<T>(T? value) where T : struct
        {
            if (value.HasValue)
                return value.Value;
            return DBNull.Value;
        }

        /// <summary>
        /// Unlike the other IsNull forms, a missing value is sent as valueIfNull, not as NULL.
        /// </summary>
        public static object IsNull<T>(T? value, T valueIfNull) where T : struct
        {
            return value.HasValue ? value.Value : valueIfNull;
        }
    }
}
