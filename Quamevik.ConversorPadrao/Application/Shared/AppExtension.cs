/*
 * Extension methods that turn a raw value, such as a DataRow cell, into a typed value. Each one
 * returns a fallback when the value is DBNull, null or prints as empty text, and otherwise hands
 * the value to Convert. The fallback also goes through Convert, so a null default gives the type's
 * zero value: 0, DateTime.MinValue or false.
 */
using System;

namespace Quamevik.ConversorPadrao.Application.Shared
{
    public static class AppExtension
    {
        public static char DefaultChar(this object value, char defaultValue)
        {
            // The value falls back unless its trimmed text is exactly one character. For example,
            // " A " gives 'A', while "AB" or "" gives defaultValue.
            if (value == Convert.DBNull || value == null || value.ToString().Trim().Length != 1)
                return defaultValue;
            else
                return Convert.ToChar(value.ToString().Trim());
        }

        public static string DefaultString(this object value, string defaultValue = "")
        {
            // Whitespace-only text is not empty here, so "   " passes the check and returns ""
            // after Trim, not defaultValue.
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return defaultValue;
            else
                return value.ToString().Trim();
        }

        public static decimal DefaultDecimal(this object value, object defaultValue = null)
        {
            // Whitespace-only text reaches Convert.ToDecimal and throws FormatException. The same
            // happens in DefaultDouble, DefaultDateTime and DefaultBoolean.
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return Convert.ToDecimal(defaultValue);
            else
                return Convert.ToDecimal(value);
        }

        public static double DefaultDouble(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return Convert.ToDouble(defaultValue);
            else
                return Convert.ToDouble(value);
        }

        public static long DefaultLong(this object value, object defaultValue = null)
        {
            // The long and int versions also send whitespace-only text to the fallback, so "  "
            // gives the default instead of a parse error.
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()) || string.IsNullOrWhiteSpace(value.ToString()))
                return Convert.ToInt64(defaultValue);
            else
                return Convert.ToInt64(value);
        }

        public static int DefaultInt(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()) || string.IsNullOrWhiteSpace(value.ToString()))
                return Convert.ToInt32(defaultValue);
            else
                return Convert.ToInt32(value);
        }

        public static DateTime DefaultDateTime(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return Convert.ToDateTime(defaultValue);
            else
                return Convert.ToDateTime(value);
        }

        public static bool DefaultBoolean(this object value, object defaultValue = null)
        {
            if (value == Convert.DBNull || value == null || string.IsNullOrEmpty(value.ToString()))
                return Convert.ToBoolean(defaultValue);
            else
                return Convert.ToBoolean(value);
        }
    }
}
