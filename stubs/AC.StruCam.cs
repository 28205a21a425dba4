// Stand-in for the maker's AC.StruCam library, which can't be had here. Written from what
// FeniceUtility calls: the DSTV face enum and the number formatting of the output lines.

using System.Globalization;

namespace AC.StruCam
{
    /// <summary>
    /// Face of a DSTV piece. Top, Bottom, Left and Right are the same values as TOP, BOTTOM,
    /// SIDE_1 and SIDE_2, so code using either set of names sees one face.
    /// </summary>
    public enum Face
    {
        NONE,
        TOP,
        BOTTOM,
        SIDE_1,
        SIDE_2,
        Top = TOP,
        Bottom = BOTTOM,
        Left = SIDE_1,
        Right = SIDE_2
    }

    public static class Format
    {
        /// <summary>
        /// The value with exactly the given decimals and '.' as decimal point, padded on the left
        /// to the field length (0: no padding). For example (12.5, 0, ' ', 2) gives "12.50".
        /// </summary>
        public static string DblToString(double value, int fieldLength, char padding, int decimalPlaces)
        {
            string text = value.ToString("F" + decimalPlaces, CultureInfo.InvariantCulture);

            return text.PadLeft(fieldLength, padding);
        }
    }
}
