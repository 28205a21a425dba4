/*
 * Converts degrees to radians by multiplying by pi over 180, so 180 gives pi.
 */
using System;

namespace FeniceUtility.Helper
{
    public static class NumericExtensions
    {
        public static double ToRadians(this double val)
        {
            return (Math.PI / 180) * val;
        }
    }
}
