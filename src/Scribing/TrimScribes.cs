/*
 * Clips DSTV scribe contours to the area a scribing tool can reach on each face. Contours are
 * trimmed along X first, then the X results along Y; on each axis the lower limit is applied
 * before the upper one, and each trim can return zero, one or several contours for one input. Each
 * limit comes from a coordinate system chosen from the header, using the contour's face, the tool
 * width and an edge tolerance, plus the piece length for the right limit.
 */
using System.Collections.Generic;
using System.Linq;
using AC.DSTV;

namespace FeniceUtility.Scribing
{
    public class TrimScribes
    {
        public TrimScribes()
        {
        }

        /// <summary>
        /// Copies MarkContours into a new list and runs X trimming, then Y trimming on the X
        /// result, so a contour split along X can be split again along Y.
        /// </summary>
        public List<DstvScribeContour> TrimScribeContours(DstvData dstvData, DstvHeader header, double TOOLWIDTH, double ENDTOLERANCE)
        {
            List<DstvScribeContour> originalScribeContours = dstvData.MarkContours.ToList();

            //trim all x boundaries first

            List<DstvScribeContour> xTrimmed = TrimBoundaries(TrimDstvScribeContour.CoordinateAxis.XAxis,
                header, originalScribeContours, TOOLWIDTH, ENDTOLERANCE);

            // Trim remnant from y.
            return TrimBoundaries(TrimDstvScribeContour.CoordinateAxis.YAxis, header, xTrimmed ,TOOLWIDTH, ENDTOLERANCE);
        }

        /// <summary>
        /// The lower limit runs first and its output feeds the upper limit.
        /// </summary>
        private List<DstvScribeContour> TrimBoundaries(TrimDstvScribeContour.CoordinateAxis coordinateAxis, DstvHeader header, List<DstvScribeContour> originalScribeContours, double toolDiameter, double edgeTolerance)
        {
            List<DstvScribeContour> partialTrim = TrimLowerBoundary(coordinateAxis, header, originalScribeContours, toolDiameter, edgeTolerance);

            return TrimUpperBoundary(coordinateAxis, header, partialTrim, toolDiameter, edgeTolerance);
        }

        private static List<DstvScribeContour> TrimUpperBoundary(TrimDstvScribeContour.CoordinateAxis coordinateAxis, DstvHeader header, List<DstvScribeContour> originalScribeContours, double toolDiameter, double edgeTolerance)
        {
            List<DstvScribeContour> result = new List<DstvScribeContour>();

            foreach (DstvScribeContour probeContour in originalScribeContours)
            {
                var feniceCoordinateSystem = CoordinateSystem.FactoryShapeChoice.GetShapeObject(header);

                double boundary = 0.0;

                if (coordinateAxis == TrimDstvScribeContour.CoordinateAxis.XAxis) // x deals with length and y deals with width
                {
                    // X trims against the right limit, which also takes the piece length; Y trims
                    // against the top limit. Both pass direction LestThan to TrimScribe.
                    boundary = feniceCoordinateSystem.ScribeRightLimit(probeContour.Face, header.Length, toolDiameter, edgeTolerance);
                }
                else
                {
                    boundary = feniceCoordinateSystem.ScribeTopLimit(probeContour.Face,  toolDiameter, edgeTolerance);
                }
                TrimDstvScribeContour.TrimScribeParams param = new TrimDstvScribeContour.TrimScribeParams(boundary, coordinateAxis, TrimDstvScribeContour.Direction.LestThan);

                List<DstvScribeContour> trimmedContours = TrimDstvScribeContour.TrimScribe(param, probeContour, header.Shape);

                result.AddRange(trimmedContours);
            }

            return result;
        }

        /// <summary>
        /// Trims against the left limit for X or the bottom limit for Y with direction GreaterThan;
        /// all contours returned for each input are added in order.
        /// </summary>
        private static List<DstvScribeContour> TrimLowerBoundary(TrimDstvScribeContour.CoordinateAxis coordinateAxis, DstvHeader header, List<DstvScribeContour> originalScribeContours, double toolDiameter, double edgeTolerance)
        {
            List<DstvScribeContour> result = new List<DstvScribeContour>();

            foreach (DstvScribeContour probeContour in originalScribeContours)
            {
                var feniceCoordinateSystem = CoordinateSystem.FactoryShapeChoice.GetShapeObject(header);

                double boundary = 0.0;

                if (coordinateAxis == TrimDstvScribeContour.CoordinateAxis.XAxis) // x deals with length and y deals with width
                {
                    boundary = feniceCoordinateSystem.ScribeLeftLimit(probeContour.Face, toolDiameter, edgeTolerance);
                }
                else
                {
                    boundary = feniceCoordinateSystem.ScribeBottomLimit(probeContour.Face, toolDiameter, edgeTolerance);
                }

                TrimDstvScribeContour.TrimScribeParams param = new TrimDstvScribeContour.TrimScribeParams(boundary, coordinateAxis, TrimDstvScribeContour.Direction.GreaterThan);

                List<DstvScribeContour> trimmedContours = TrimDstvScribeContour.TrimScribe(param, probeContour, header.Shape);

                result.AddRange(trimmedContours);
            }

            return result;
        }
    }
}
