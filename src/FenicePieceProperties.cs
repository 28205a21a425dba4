/*
 * Works out how much a mitred end shortens a piece. A positive start angle removes width ×
 * tan(angle) at the front, and a negative end angle removes |width × tan(angle)| at the back. Any
 * other sign adds nothing.
 */
#region

using FeniceUtility.Helper;

#endregion

namespace FeniceUtility
{
    internal static class FenicePieceProperties
    {
        internal static double CalculateOriginOffset(double profileHeight, Mitres feniceWebMitres)
        {
            return CalculateFrontCut(profileHeight, feniceWebMitres.Start);
        }

        internal static double CalculateLengthOfPieceAgainstStationaryVice(double lengthOfPiece, double widthOfPiece,
            Mitres webMitres)
        {
            double frontSideCut = CalculateFrontCut(widthOfPiece, webMitres.Start);
            // For example, a width of 100, a start angle whose tangent is 0.5 and a zero end angle
            // give 1000 − 50 − 0 = 950 for a 1000-long piece.
            double pieceLength = lengthOfPiece - frontSideCut;
            double backSideCut = CalculateBackCut(widthOfPiece, webMitres.End);
            pieceLength -= backSideCut;

            return pieceLength;
        }

        private static double CalculateFrontCut(double widthOfPiece, double mitreAngle)
        {
            double frontCut = 0.0;
            if (mitreAngle > 0)
            {
                frontCut = widthOfPiece * System.Math.Tan(mitreAngle.ToRadians());
            }

            return frontCut;
        }

        private static double CalculateBackCut(double widthOfPiece, double mitreAngle)
        {
            double backCut = 0.0;

            if (mitreAngle < 0)
            {
                backCut = System.Math.Abs(widthOfPiece * System.Math.Tan(mitreAngle.ToRadians()));
            }

            return backCut;
        }
    }
}
