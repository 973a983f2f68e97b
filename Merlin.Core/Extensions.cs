/*
 * Extension helpers: decimal rounding, and a null-or-empty test that works even on a null string
 * reference.
 */
using System;

namespace Merlin.Core
{
    public static class Extensions
    {
        public static decimal RoundDecimalPoints(this decimal value, int decimalPoints)
        {
            // Midpoints round to even: 2.345 gives 2.34.
            return Math.Round(value, decimalPoints);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
