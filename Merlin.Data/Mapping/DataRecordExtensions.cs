/*
 * Named-column overloads of the typed IDataRecord getters; each looks up the ordinal by name on
 * every call, and GetOrdinal throws for a name the record lacks.
 */
using System;
using System.Data;

namespace Merlin.Data.Mapping
{
    /// <summary>
    /// Reads a record's columns by name; the nullable readers give null for a NULL column.
    /// </summary>
    public static class DataRecordExtensions
    {
        public static bool GetBoolean(this IDataRecord record, string name)
        {
            // No NULL check: call these only on columns that cannot be NULL, or use the nullable
            // readers.
            return record.GetBoolean(record.GetOrdinal(name));
        }

        public static short GetInt16(this IDataRecord record, string name)
        {
            return record.GetInt16(record.GetOrdinal(name));
        }

        public static int GetInt32(this IDataRecord record, string name)
        {
            return record.GetInt32(record.GetOrdinal(name));
        }

        public static decimal GetDecimal(this IDataRecord record, string name)
        {
            return record.GetDecimal(record.GetOrdinal(name));
        }

        public static string GetString(this IDataRecord record, string name)
        {
            // Reads the column as a string with no conversion, so the provider may throw for a
            // non-text column.
            return record.GetString(record.GetOrdinal(name));
        }

        public static DateTime GetDateTime(this IDataRecord record, string name)
        {
            return record.GetDateTime(record.GetOrdinal(name));
        }

        public static Guid GetGuid(this IDataRecord record, string name)
        {
            return record.GetGuid(record.GetOrdinal(name));
        }

        public static string GetNullableString(this IDataRecord record, string name)
        {
            // Looks the ordinal up twice: once for IsDBNull and again inside the named GetString.
            return record.IsDBNull(record.GetOrdinal(name)) ? null : record.GetString(name);
        }

        public static int? GetNullableInt32(this IDataRecord record, string name)
        {
            // The (int?) cast gives both branches of the conditional one type.
            return record.IsDBNull(record.GetOrdinal(name)) ? (int?)null : record.GetInt32(name);
        }

        public static decimal? GetNullableDecimal(this IDataRecord record, string name)
        {
            return record.IsDBNull(record.GetOrdinal(name)) ? (decimal?)null : record.GetDecimal(name);
        }

        public static DateTime? GetNullableDateTime(this IDataRecord record, string name)
        {
            return record.IsDBNull(record.GetOrdinal(name)) ? (DateTime?)null : record.GetDateTime(name);
        }
    }
}
