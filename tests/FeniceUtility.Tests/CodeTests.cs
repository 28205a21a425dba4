/*
 * Checks the code tables that FeniceUtility uses to turn DSTV data into Fenice data. One table
 * gives the section code for a shape, one gives the hole face code for a shape and face, and one
 * gives the Fenice face for a shape and face. Each theory row passes inputs to one static method
 * and asserts its result.
 */
using AC.StruCam;
using FeniceUtility.Enums;
using Xunit;
using static AC.DSTV.DstvUtility;

namespace FeniceUtility.Tests
{
    public class CodeTests
    {
        /// <summary>
        /// Shapes K and E are expected to have no section code and to give FaceCodes.Undefined.
        /// </summary>
        [Theory]
        [InlineData(Shape.I, FaceCodes.I)]
        [InlineData(Shape.RO, FaceCodes.P)]
        [InlineData(Shape.L, FaceCodes.L)]
        [InlineData(Shape.W, FaceCodes.U)]
        [InlineData(Shape.MQ, FaceCodes.X)]
        [InlineData(Shape.K, FaceCodes.Undefined)]
        [InlineData(Shape.E, FaceCodes.Undefined)]
        public void SectionCode(Shape shape, FaceCodes expected)
        {
            Assert.Equal(expected, FeniceUtility.GetSectionCode(shape));
        }

        [Theory]
        [InlineData(Shape.L, Face.TOP, "DB")]
        [InlineData(Shape.I, Face.TOP, "DC")]
        [InlineData(Shape.I, Face.SIDE_2, "DA")]
        [InlineData(Shape.I, Face.BOTTOM, "DC")]
        [InlineData(Shape.I, Face.SIDE_1, "")]
        public void HoleFaceCode(Shape shape, Face face, string expected)
        {
            Assert.Equal(expected, FeniceUtility.GetHoleFaceCode(shape, face));
        }

        [Theory]
        [InlineData(Shape.C, Face.TOP, FeniceFace.B)]
        [InlineData(Shape.I, Face.TOP, FeniceFace.A)]
        [InlineData(Shape.L, Face.SIDE_1, FeniceFace.B)]
        [InlineData(Shape.C, Face.SIDE_1, FeniceFace.C)]
        [InlineData(Shape.I, Face.SIDE_1, FeniceFace.D)]
        [InlineData(Shape.L, Face.SIDE_2, FeniceFace.A)]
        [InlineData(Shape.I, Face.SIDE_2, FeniceFace.B)]
        [InlineData(Shape.I, Face.BOTTOM, FeniceFace.C)]
        [InlineData(Shape.I, Face.NONE, FeniceFace.C)]
        public void FeniceFaceCode(Shape shape, Face face, FeniceFace expected)
        {
            Assert.Equal(expected, FeniceUtility.GetFeniceFaceCode(shape, face));
        }
    }
}
