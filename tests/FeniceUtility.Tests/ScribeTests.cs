using System;
using System.Collections.Generic;
using System.Linq;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.CoordinateSystem;
using FeniceUtility.Interfaces;
using FeniceUtility.Scribing;
using Xunit;

namespace FeniceUtility.Tests
{
    public class ScribeTests
    {
        /// <summary>
        /// Web band of a 300 high I beam with flanges of 10 and root radius 9, for a tool of 10 and
        /// an edge tolerance of 5: Y from 10 + 9 + 5 + 5 = 29 to 271, X from 5 to 4995.
        /// </summary>
        private static List<DstvScribeContour> Trim(params double[] points)
        {
            DstvData data = new DstvData
            {
                Header = new DstvHeader
                {
                    Shape = DstvUtility.Shape.I, Length = 5000, ProfileHeight = 300, FlangeThickness = 10, RootRadius = 9
                }
            };
            DstvScribeContour contour = new DstvScribeContour(DstvScribeContour.MarkType.X) { Face = Face.Bottom };
            // Values come as X, Y pairs; an odd count would read past the array end.
            for (int index = 0; index < points.Length; index += 2)
            {
                contour.MarkPoint.Add(new DstvScribePoint(Face.Bottom, points[index], points[index + 1]));
            }
            data.MarkContours.Add(contour);

            // 10 is the tool and 5 the edge tolerance that give the band in the summary.
            return new TrimScribes().TrimScribeContours(data, data.Header, 10, 5);
        }

        private static double[] Flatten(DstvScribeContour contour)
        {
            // Rounding to six places removes floating error from interpolated points such as
            // 185.5.
            return contour.MarkPoint.SelectMany(point => new[] { Math.Round(point.X, 6), Math.Round(point.Y, 6) }).ToArray();
        }

        [Fact]
        public void ContourLeavingTheBandAndComingBackIsSplitAtTheLimit()
        {
            List<DstvScribeContour> trimmed = Trim(100, 100, 200, 300, 300, 100);

            // Y 271 is reached at 171/200 of the way up and 29/200 of the way down.
            Assert.Equal(2, trimmed.Count);
            // The crossings are 100 + 0.855 × 100 = 185.5 and 200 + 0.145 × 100 = 214.5; the part
            // above 271 is dropped.
            Assert.Equal(new[] { 100, 100, 185.5, 271 }, Flatten(trimmed[0]));
            Assert.Equal(new[] { 214.5, 271, 300, 100 }, Flatten(trimmed[1]));
            Assert.All(trimmed, contour => Assert.Equal(Face.Bottom, contour.Face));
        }

        [Theory]
        [InlineData(new double[] { 100, 29, 200, 29 }, new double[] { 100, 29, 200, 29 })]
        [InlineData(new double[] { 100, 100, 200, 100, 300, 400, 400, 400 }, new double[] { 100, 100, 200, 100, 257, 271 })]
        [InlineData(new double[] { 0, 400, 200, 400 }, null)]
        [InlineData(new double[] { 100, 29, 100, 200 }, new double[] { 100, 29, 100, 200 })]
        [InlineData(new double[] { 100, 271, 100, 200 }, new double[] { 100, 271, 100, 200 })]
        public void SegmentOnTheCutStaysAndSegmentsOutsideAreDropped(double[] points, double[] expected)
        {
            // A segment lying on Y 29 stays whole. In the second case the rise from (200,100) to
            // (300,400) reaches 271 at 171/300 of the way, at X 257, and the flat part at 400
            // goes. A contour wholly at 400 leaves nothing, and vertical segments starting on 29
            // or 271 stay.
            List<DstvScribeContour> trimmed = Trim(points);

            // A null expectation means no contour at all remains.
            if (expected == null)
            {
                Assert.Empty(trimmed);
            }
            else
            {
                Assert.Equal(expected, Flatten(Assert.Single(trimmed)));
            }
        }

        [Theory]
        [InlineData(DstvUtility.Shape.I, Face.Top, 29, 271)]
        [InlineData(DstvUtility.Shape.I, Face.Left, 5, 5)]
        [InlineData(DstvUtility.Shape.U, Face.Right, 25, 145)]
        [InlineData(DstvUtility.Shape.U, Face.Bottom, 5, 271)]
        [InlineData(DstvUtility.Shape.U, Face.Top, 0, 0)]
        [InlineData(DstvUtility.Shape.E, Face.Bottom, 5, 295)]
        [InlineData(DstvUtility.Shape.E, Face.Left, 5, 145)]
        [InlineData(DstvUtility.Shape.E, Face.Top, 0, 0)]
        [InlineData(DstvUtility.Shape.T, Face.Right, 5, 145)]
        [InlineData(DstvUtility.Shape.T, Face.Top, 5, 295)]
        [InlineData(DstvUtility.Shape.PLATE, Face.Top, 5, 295)]
        [InlineData(DstvUtility.Shape.PLATE, Face.Bottom, 5, 0)]
        public void ScribeLimitsFollowTheShapeAndFace(DstvUtility.Shape shape, Face face, double bottom, double top)
        {
            // The factory picks the coordinate system from the header's shape; the same dimensions
            // serve every case.
            IFeniceCoordinateSystem system = FactoryShapeChoice.GetShapeObject(new DstvHeader
            {
                Shape = shape, Length = 5000, ProfileHeight = 300, ProfileWidth = 150, FlangeWidth = 150,
                FlangeThickness = 10, WebThickness = 6, RootRadius = 9
            });

            // Bottom and top depend on shape and face; U and E top faces give 0 for both, and the
            // plate bottom gives a top of 0 below a bottom of 5.
            Assert.Equal(bottom, system.ScribeBottomLimit(face, 10, 5));
            Assert.Equal(top, system.ScribeTopLimit(face, 10, 5));
            // Left and right are the same for every shape and face here: 5, and 5000 - 5 = 4995.
            Assert.Equal(5, system.ScribeLeftLimit(face, 10, 5));
            Assert.Equal(4995, system.ScribeRightLimit(face, 5000, 10, 5));
        }

        [Fact]
        public void UnknownFaceThrows()
        {
            IFeniceCoordinateSystem system = FactoryShapeChoice.GetShapeObject(new DstvHeader { Shape = DstvUtility.Shape.I });

            // Face.NONE is out of range for the limit methods.
            Assert.Throws<ArgumentOutOfRangeException>(() => system.ScribeBottomLimit(Face.NONE, 10, 5));
        }
    }
}
