using System;

namespace FeniceUtility.Algorithms
{
    /// <summary>
    /// Plane geometry used to rebuild the arcs of a DSTV outline.
    /// </summary>
    public static class Geometry
    {
        /// <summary>
        /// Centre of the circle of |radius| through both points. A positive radius puts the centre
        /// to the left of the direction from the first point to the second, a negative one to the
        /// right. Where |radius| is shorter than half the chord, as rounding gives on a half
        /// circle, the centre is the chord's midpoint.
        /// </summary>
        public static void FindCentreFromRadiusAndTwoPoints(double x1, double y1, double x2, double y2, double radius,
            out double centreX, out double centreY)
        {
            double chordX = x2 - x1;
            double chordY = y2 - y1;
            double chordLength = Math.Sqrt(chordX * chordX + chordY * chordY);

            centreX = (x1 + x2) / 2;
            centreY = (y1 + y2) / 2;

            double halfChord = chordLength / 2;

            if (chordLength > 0 && Math.Abs(radius) > halfChord)
            {
                // Distance from the chord's midpoint to the centre, along the chord's left normal
                // (-chordY, chordX) for a positive radius.
                double distance = Math.Sign(radius) * Math.Sqrt(radius * radius - halfChord * halfChord);

                centreX -= distance * chordY / chordLength;
                centreY += distance * chordX / chordLength;
            }
        }
    }
}
