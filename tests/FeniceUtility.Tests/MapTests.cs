/*
 * Exercises MapDstvPieceToFenicePiece, which turns a DSTV part and a machine setup into a
 * FenicePiece with header, profile, material, holes, mark, scribe and plate outline data. Each
 * test builds DstvData in memory, gets a ParseXMLFile through SetupXmlTests.Load, calls Map once
 * and checks the numbers the mapping must give. Beam and MapBeam are shared with WriteTests, so a
 * change to Beam or BeamSetup also moves the expected text there.
 */
using System.Collections.Generic;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using Xunit;

namespace FeniceUtility.Tests
{
    public class MapTests
    {
        /// <summary>
        /// No level here has a tool of diameter 19, which leaves the fifth hole of Beam without a
        /// code; the scribe tool exists only on level C.
        /// </summary>
        internal const string BeamSetup = @"
  <ToolSet><Face level=""A""/><Sizes><Tool Diameter=""18"" Code=""T1A""/><Tool Diameter=""22"" Code=""T2A""/></Sizes></ToolSet>
  <ToolSet><Face level=""B""/><Sizes><Tool Diameter=""18"" Code=""T1B""/></Sizes></ToolSet>
  <ToolSet><Face level=""C""/><Sizes><Tool Diameter=""26"" Code=""T3C""/></Sizes>
    <ScribeTool Exists=""true"" Code=""TS70"" Diameter=""6"" Depth=""0.5""/></ToolSet>
  <OffLoadCodes><Code Value=""BUT"" From=""0"" To=""6000"" Shapes=""I""/></OffLoadCodes>";

        /// <summary>
        /// An I beam 5000 long and 300 high whose web end mitre of 45 degrees becomes the start
        /// mitre on the machine: 300 comes off the length and off every X.
        /// </summary>
        internal static DstvData Beam()
        {
            // ProfileHeight 300, WebThickness 6, width 150, FlangeThickness 10 and WeightPerMetre
            // 40 are expected back as SA, TA, SB, TB and WL; RootRadius is expected under no
            // profile key.
            DstvData data = new DstvData
            {
                Header = new DstvHeader
                {
                    Shape = DstvUtility.Shape.I, Length = 5000, ProfileName = "UB300", SteelQuality = "S355",
                    Quantity = 2, ProfileHeight = 300, ProfileWidth = 150, FlangeWidth = 150, FlangeThickness = 10,
                    WebThickness = 6, RootRadius = 9, WeightPerMetre = 40, WebEndMitre = 45,
                    FlangeStartMitre = 3, FlangeEndMitre = 4
                }
            };
            // One hole per DSTV face, each at its own X and Y, so the mapped list shows both where
            // each face goes and how each X is turned.
            data.Holes.Add(new DstvHole { X = 1000, Y = 50, Face = Face.Top, Diameter = 18 });
            data.Holes.Add(new DstvHole { X = 2000, Y = 60, Face = Face.Left, Diameter = 22 });
            data.Holes.Add(new DstvHole { X = 3000, Y = 70, Face = Face.Right, Diameter = 18 });
            data.Holes.Add(new DstvHole { X = 4000, Y = 80, Face = Face.Bottom, Diameter = 26 });
            // This hole's diameter has no tool in BeamSetup, so it is expected to be missing and
            // HoleList holds only four.
            data.Holes.Add(new DstvHole { X = 4500, Y = 90, Face = Face.Bottom, Diameter = 19 });
            // The stamp X of 100 is expected unchanged as the mark X, unlike the hole X values.
            data.StampLists.Add(new DstvStamp { X = 100, Text = "B12" });
            // Runs along Y 150 from X 0 to 1000 on the bottom face, which maps to face C, the only
            // level with a scribe tool.
            DstvScribeContour scribe = new DstvScribeContour(DstvScribeContour.MarkType.X) { Face = Face.Bottom };
            scribe.MarkPoint.Add(new DstvScribePoint(Face.Bottom, 0, 150));
            scribe.MarkPoint.Add(new DstvScribePoint(Face.Bottom, 1000, 150));
            data.MarkContours.Add(scribe);
            return data;
        }

        /// <summary>
        /// Maps Beam with the text arguments K100 and B12 against BeamSetup; the Assert fails the
        /// calling test if the setup XML does not load.
        /// </summary>
        internal static FenicePiece MapBeam()
        {
            Assert.True(SetupXmlTests.Load(BeamSetup, out ParseXMLFile setup));
            return new MapDstvPieceToFenicePiece(Beam(), "K100", "B12", setup).Map();
        }

        [Fact]
        public void FixedSetupGivesHeaderAndProfileButNoHole()
        {
            // A new MachineParameters instead of a loaded setup: header length and profile height
            // still map, but no hole comes through.
            FenicePiece piece = new MapDstvPieceToFenicePiece(Beam(), "K100", "B12", new MachineParameters()).Map();

            // 5000 less the 300 the 45-degree web end mitre takes off; the 6 is the number of
            // decimal places compared.
            Assert.Equal(4700, piece.Header._NumericParameters["LP"], 6);
            Assert.Equal(300, piece.Profile._NumericParameters["SA"]);
            Assert.Empty(piece.HoleList);
        }

        [Fact]
        public void SectionPieceIsMapped()
        {
            FenicePiece piece = MapBeam();

            // Quantity 2 is kept as an integer parameter, apart from the numeric ones.
            Assert.Equal(2, piece.Header._IntegerParameters["QI"]);
            // The whole dictionary is compared, so any extra header text key breaks this test;
            // K100 lands under C and B12 under both D and N.
            Assert.Equal(new Dictionary<string, string>
            {
                { "C", "K100" }, { "D", "B12" }, { "N", "B12" }, { "M", "S355" }, { "CP", "I" }, { "P", "UB300" }
            }, piece.Header._TextParameters);
            Assert.Equal(4700, piece.Header._NumericParameters["LP"], 6);
            // The web end mitre is expected as RAI, and RAF stays 0 because that mitre has moved
            // to the start.
            Assert.Equal(45, piece.Header._NumericParameters["RAI"]);
            Assert.Equal(0, piece.Header._NumericParameters["RAF"]);
            // The flange mitres keep their own ends: FlangeStartMitre 3 as RBI and FlangeEndMitre
            // 4 as RBF.
            Assert.Equal(3, piece.Header._NumericParameters["RBI"]);
            Assert.Equal(4, piece.Header._NumericParameters["RBF"]);
            Assert.Equal("BUT", piece.Header.OffLoadCode);

            Assert.Equal("I", piece.Profile._TextParameters["CP"]);
            Assert.Equal("UB300", piece.Profile._TextParameters["P"]);
            // An exact comparison again, so no profile key other than these five may appear.
            Assert.Equal(new Dictionary<string, double>
            {
                { "SA", 300 }, { "TA", 6 }, { "SB", 150 }, { "TB", 10 }, { "WL", 40 }
            }, piece.Profile._NumericParameters);
            // The material holds the steel quality under the same key M the header uses.
            Assert.Equal("S355", piece.Material._TextParameters["M"]);

            // X is the length less the DSTV X, less the 300 the start mitre takes off.
            object[][] expectedHoles =
            {
                new object[] { FeniceFace.A, "T1A", 3700.0, 50.0 },
                new object[] { FeniceFace.A, "T2A", 2700.0, 60.0 },
                new object[] { FeniceFace.B, "T1B", 1700.0, 70.0 },
                new object[] { FeniceFace.C, "T3C", 700.0, 80.0 }
            };
            // Top and Left both land on A, Right on B and Bottom on C; for instance the bottom
            // hole at 4000 becomes 5000 - 4000 - 300 = 700 and takes T3C.
            Assert.Equal(expectedHoles.Length, piece.HoleList.Count);
            // Holes are expected in DSTV order, compared index by index.
            for (int index = 0; index < expectedHoles.Length; index++)
            {
                FeniceHole hole = piece.HoleList[index];
                Assert.Equal(expectedHoles[index][0], hole.Face);
                Assert.Equal(expectedHoles[index][1], hole.Tool);
                Assert.Equal((double)expectedHoles[index][2], hole.X, 6);
                // Y passes through from DSTV unchanged.
                Assert.Equal((double)expectedHoles[index][3], hole.Y);
            }

            Assert.Equal(100, piece.Mark.X);
            Assert.Equal("B12", piece.Mark.Mark);

            // The web band starts at X 5, so the scribe from X 0 is cut there.
            FeniceScribeData scribe = Assert.Single(piece.ScribeData);
            // The bottom face maps to C, and the tool code comes from C's ScribeTool.
            Assert.Equal(FeniceFace.C, scribe.Face);
            Assert.Equal("TS70", scribe.ScribingTool.ToolCode);
            Assert.Equal(2, scribe.ScribePoints.Count);
            // 5000 - 5 - 300 = 4695 for the cut start and 5000 - 1000 - 300 = 3700 for the end;
            // the points keep DSTV order, so the first has the larger X.
            Assert.Equal(4695, scribe.ScribePoints[0].X, 6);
            Assert.Equal(3700, scribe.ScribePoints[1].X, 6);
            // Y 150 lies inside the web band, so only X is cut.
            Assert.Equal(150, scribe.ScribePoints[1].Y);
        }

        [Fact]
        public void PlateIsShiftedToZeroAndItsOutlineMapped()
        {
            // Only level D exists, so the plate's top-face hole must take D's tool.
            Assert.True(SetupXmlTests.Load(@"<ToolSet><Face level=""D""/><Sizes><Tool Diameter=""18"" Code=""T1D""/></Sizes></ToolSet>",
                out ParseXMLFile setup));
            // Only end mitres are set; for a plate they are expected to stay as end values, RAF 5
            // and RBF 7.
            DstvData data = new DstvData
            {
                Header = new DstvHeader
                {
                    Shape = DstvUtility.Shape.PLATE, Length = 150, ProfileName = "PL10", SteelQuality = "S275",
                    Quantity = 1, ProfileHeight = 50, WebThickness = 10, WebEndMitre = 5, FlangeEndMitre = 7
                }
            };
            // The outline starts at X 20, has a half circle of radius -25 from (120,0) up to
            // (120,50) and one of radius 20 from (80,50) to (40,50), and ends on an arc of radius 50.
            DstvContour outline = new DstvContour { Face = Face.Top };
            double[,] points = { { 20, 0, 0 }, { 120, 0, -25 }, { 120, 50, 0 }, { 80, 50, 20 }, { 40, 50, 0 }, { 20, 50, 50 }, { 20, 0, 0 } };
            // GetLength(0) gives the row count, seven points.
            for (int index = 0; index < points.GetLength(0); index++)
            {
                outline.ContourPoints.Add(new DstvContourPoint { X = points[index, 0], Y = points[index, 1], Radius = points[index, 2] });
            }
            data.ExternalContours.Add(outline);
            // After the outline's shift by 20 this hole is expected at X 50.
            data.Holes.Add(new DstvHole { X = 70, Y = 25, Face = Face.Top, Diameter = 18 });

            FenicePiece piece = new MapDstvPieceToFenicePiece(data, "K100", "P1", setup).Map();

            // The length becomes the outline's largest X after the shift; a positive end mitre cuts
            // nothing off it.
            Assert.Equal(100, piece.Header._NumericParameters["LP"]);
            // For a plate, height 50 and WebThickness 10 go to the header as SA and TA, and the
            // profile below stays empty.
            Assert.Equal(50, piece.Header._NumericParameters["SA"]);
            Assert.Equal(10, piece.Header._NumericParameters["TA"]);
            Assert.Equal(0, piece.Header._NumericParameters["RAI"]);
            Assert.Equal(5, piece.Header._NumericParameters["RAF"]);
            Assert.Equal(0, piece.Header._NumericParameters["RBI"]);
            Assert.Equal(7, piece.Header._NumericParameters["RBF"]);
            Assert.Empty(piece.Profile._TextParameters);
            Assert.Empty(piece.Profile._NumericParameters);
            // Assert.Single also fails if the hole is dropped for want of a D tool.
            FeniceHole hole = Assert.Single(piece.HoleList);
            Assert.Equal(50, hole.X);

            // Each half circle's mid point, (75,25) turning clockwise and (40,70) anticlockwise,
            // comes before its end, and a straight point closes the outline after the final arc.
            double[,] expected =
            {
                { 0, 0, 0 }, { 100, 0, 0 }, { 75, 25, -25 }, { 100, 50, -25 }, { 60, 50, 0 }, { 40, 70, 20 }, { 20, 50, 20 },
                { 0, 50, 0 }, { 0, 0, 50 }, { 0, 0, 0 }
            };
            // Seven DSTV points become ten. Each half circle adds a mid point, and one straight
            // point closes the outline. Each arc's start is written with radius 0, and its radius
            // is carried by the following mid and end points. For the radius-50 arc from (0,50) to
            // (0,0), the chord of 50 is not a diameter. Only its end carries the radius, and no
            // mid point is added.
            List<FeniceShapePoint> shape = piece.ShapePointList.ShapePoints;
            Assert.Equal(expected.GetLength(0), shape.Count);
            for (int index = 0; index < shape.Count; index++)
            {
                // Mid points are computed, hence the six-place tolerance.
                Assert.Equal(expected[index, 0], shape[index].X, 6);
                Assert.Equal(expected[index, 1], shape[index].Y, 6);
                Assert.Equal(expected[index, 2], shape[index].Radius, 6);
            }
        }

        [Theory]
        [InlineData(DstvUtility.Shape.PLATE, Face.Top, 20, FeniceFace.D, "D")]
        [InlineData(DstvUtility.Shape.I, Face.Left, 20, FeniceFace.A, "A")]
        [InlineData(DstvUtility.Shape.E, Face.Left, 20, FeniceFace.A, "A")]
        [InlineData(DstvUtility.Shape.E, Face.Right, 20, FeniceFace.C, "C")]
        [InlineData(DstvUtility.Shape.I, Face.Left, 0, FeniceFace.D, "PD")]
        public void HoleFaceIsMovedForTheSectionExceptOnPopMarks(DstvUtility.Shape shape, Face face, double diameter,
            FeniceFace expectedFace, string expectedTool)
        {
            // Every level gets a tool of 20 coded with its letter and a tool of 0 coded P plus its
            // letter, so the code alone shows the face a hole landed on.
            string toolSets = "";
            foreach (string level in new[] { "A", "B", "C", "D" })
            {
                toolSets += $@"<ToolSet><Face level=""{level}""/><Sizes><Tool Diameter=""20"" Code=""{level}""/><Tool Diameter=""0"" Code=""P{level}""/></Sizes></ToolSet>";
            }
            Assert.True(SetupXmlTests.Load(toolSets, out ParseXMLFile setup));
            // Length 1000 and no mitre keep X out of play; only face and tool are checked.
            DstvData data = new DstvData { Header = new DstvHeader { Shape = shape, Length = 1000, ProfileName = "X" } };
            data.Holes.Add(new DstvHole { X = 100, Y = 20, Face = face, Diameter = diameter });

            FeniceHole hole = Assert.Single(new MapDstvPieceToFenicePiece(data, "K", "M", setup).Map().HoleList);

            Assert.Equal(expectedFace, hole.Face);
            Assert.Equal(expectedTool, hole.Tool);
        }

        [Theory]
        [InlineData(@"<Code Value=""IN"" From=""0"" To=""9000"" Shapes=""I"" NotShapes=""I""/>", "UB300", 1000, "IN")]
        [InlineData(@"<Code Value=""OUT"" From=""0"" To=""9000"" NotShapes=""L,I""/>", "UB300", 1000, null)]
        [InlineData(@"<Code Value=""OUT"" From=""0"" To=""9000"" NotProfiles=""HE""/>", "HEA200", 1000, null)]
        [InlineData(@"<Code Value=""W"" From=""1000"" To=""2000""/>", "UB300", 2000.005, "W")]
        [InlineData(@"<Code Value=""W"" From=""1000"" To=""2000""/>", "UB300", 2000.02, null)]
        [InlineData(@"<Code Value=""FIRST"" From=""0"" To=""9000""/><Code Value=""SECOND"" From=""0"" To=""9000""/>", "UB300", 1000, "FIRST")]
        public void OffLoadCodeIsTheFirstThatMatchesShapeProfileAndLength(string codes, string profile, double length,
            string expected)
        {
            Assert.True(SetupXmlTests.Load("<OffLoadCodes>" + codes + "</OffLoadCodes>", out ParseXMLFile setup));
            // Without mitres the mapped length equals the header Length, so the length range sees
            // the given value.
            DstvData data = new DstvData
            {
                Header = new DstvHeader { Shape = DstvUtility.Shape.I, Length = length, ProfileName = profile }
            };

            // Null is expected when no code matches.
            Assert.Equal(expected, new MapDstvPieceToFenicePiece(data, "K", "M", setup).Map().Header.OffLoadCode);
        }
    }
}
