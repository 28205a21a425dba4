/*
 * Tests the text each Fenice section writes through its Write method for a given number of decimal
 * places, capturing it with Written. The beam mapped by MapTests is written section by section and
 * compared in full. Hand-built objects then check bar, macro and shape output and the rules for
 * empty or short sections. Expected strings use "\n" line ends and decimals matching the precision
 * argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using Xunit;

namespace FeniceUtility.Tests
{
    public class WriteTests
    {
        /// <summary>
        /// What a section writes to a StreamWriter over a MemoryStream.
        /// </summary>
        internal static string Written(Action<StreamWriter> write)
        {
            // Disposing the writer flushes it and closes the stream; MemoryStream.ToArray still
            // returns the bytes after close.
            MemoryStream stream = new MemoryStream();
            using (StreamWriter writer = new StreamWriter(stream))
            {
                write(writer);
            }
            // StreamWriter's default UTF-8 writes no byte order mark, so decoding gives only the
            // written text.
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        [Theory]
        [InlineData("COLUMN B12 LONG", "[MARK] X100  N:COLUMN_B12_L\n")]
        [InlineData("  B12 COLUMN ", "[MARK] X100  N:B12_COLUMN\n")]
        [InlineData("", "")]
        public void MarkIsTrimmedCutToTwelveWithUnderscoresAndEmptyWritesNothing(string text, string expected)
        {
            // "COLUMN B12 LONG" cut to twelve characters is "COLUMN B12 L", whose spaces become
            // underscores; the second text is trimmed to "B12 COLUMN" first; X prints without
            // decimals despite precision 2.
            FeniceMark mark = new FeniceMark { X = 100, Mark = text };

            Assert.Equal(expected, Written(writer => mark.Write(writer, 2)));
        }

        [Fact]
        public void MappedPieceAndEverySectionWriteTheirLines()
        {
            FenicePiece piece = MapTests.MapBeam();
            string written = Written(writer =>
            {
                piece.Header.Write(writer, 2);
                piece.Profile.Write(writer, 2);
                piece.Material.Write(writer, 2);
                piece.HoleList.ForEach(hole => hole.Write(writer, 2));
                piece.Mark.Write(writer, 2);
                piece.ScribeData.ForEach(scribe => scribe.Write(writer, 2));
            });

            // The header puts C, D and N on its first line and M, CP and P on its second, then
            // numerics with two decimals, QI as an integer and SCA with the off-load code. Profile
            // and material come in [[PRF]] and [[MAT]] blocks ending in an empty line. The
            // scribe's first point is a LEAD line with the tool code, DN with diameter 6 and EC
            // with the depth negated, and later points are CUT lines.
            Assert.Equal(
                "[HEAD]   C:K100 D:B12 N:B12 \n" +
                "M:S355 CP:I P:UB300 \n" +
                "LP4700.00 RAI45.00 RAF0.00 RBI3.00 RBF4.00 \n" +
                "QI2 \n" +
                "SCABUT\n" +
                "[[PRF]]\n" +
                "[PRF]  CP:I P:UB300 SA300.00 TA6.00 SB150.00 TB10.00 WL40.00 \n" +
                "\n" +
                "[[MAT]]\n" +
                "[MAT] M:S355 \n" +
                "\n" +
                "[HOL]   T1A   DA18.00 X3700.00 Y50.00\n" +
                "[HOL]   T2A   DA22.00 X2700.00 Y60.00\n" +
                "[HOL]   T1B   DB18.00 X1700.00 Y70.00\n" +
                "[HOL]   T3C   DC26.00 X700.00 Y80.00\n" +
                "[MARK] X100  N:B12\n" +
                "[LEAD]   TS70 DC  X4695.00 Y150.00 DN6  EC-0.5\n" +
                "[CUT]   DC X3700.00 Y150.00\n", written);

            // Bar numerics print without decimals, as L12000, and AdditionalParameters go out on a
            // line of their own as given.
            BarHeader bar = new BarHeader { AdditionalParameters = "QB1" };
            bar._TextParameters.Add("F", "BAR1");
            bar._NumericParameters.Add("L", 12000);
            PieceBarData barPiece = new PieceBarData();
            barPiece._TextParameters.Add("N", "B12");
            barPiece._NumericParameters.Add("X", 12.5);
            barPiece._IntegerParameters.Add("Q", 2);
            // The macro line prefixes the name with MAC: and lists its numerics with two decimals.
            FeniceMacro macro = new FeniceMacro { _MacroName = "NLI01" };
            macro._NumericParameters.Add("DA", 34.5);
            Assert.Equal("[[BAR]]\n[HEAD]\nF:BAR1 \nL12000 \nQB1\nN:B12 X12.50 Q2 \n[NOTCH] MAC:NLI01 DA34.50 \n",
                Written(writer =>
                {
                    bar.Write(writer, 2);
                    barPiece.Write(writer, 2);
                    macro.Write(writer, 2);
                }));

            FeniceShapeData shape = new FeniceShapeData();
            shape.ShapePoints.Add(new FeniceShapePoint { X = 0, Y = 0 });
            shape.ShapePoints.Add(new FeniceShapePoint { X = 100, Y = 0 });
            shape.ShapePoints.Add(new FeniceShapePoint { X = 100, Y = 50, Radius = 5 });
            // At precision 1, Shape mode writes a SHAPE line per point; Cut mode writes a LEAD at
            // the first point, then a CUT for every point, the first one again included.
            Assert.Equal("[SHAPE] X0.0 Y0.0 R0.0\n[SHAPE] X100.0 Y0.0 R0.0\n[SHAPE] X100.0 Y50.0 R5.0\n",
                Written(writer => shape.Write(writer, 1, OutputMode.Shape)));
            Assert.Equal("[LEAD] X0.0 Y0.0 R0.0\n[CUT] X0.0 Y0.0 R0.0\n[CUT] X100.0 Y0.0 R0.0\n[CUT] X100.0 Y50.0 R5.0\n",
                Written(writer => shape.Write(writer, 1, OutputMode.Cut)));

            // ToString joins prefix, F for Final and the group "2" as given, then each name and
            // value with two decimals.
            Macro notch = new Macro("NT", Macro.PieceEnd.Final, "2", new List<Tuple<string, double>>
            {
                Tuple.Create("X", 12.5), Tuple.Create("Y", -3.0)
            });
            Assert.Equal("MAC:NTF2 X12.50 Y-3.00", notch.ToString());
        }

        /// <summary>
        /// Each action closes over an object built here, and the string is exactly what it must
        /// write.
        /// </summary>
        public static TheoryData<Action<StreamWriter>, string> SmallSections()
        {
            // A scribe with one point and a shape with two points both write nothing, while the
            // three-point shape above writes every point.
            FeniceScribeData onePointScribe = new FeniceScribeData();
            onePointScribe.ScribePoints.Add(new FeniceScribePoints { X = 1, Y = 2 });
            FeniceShapeData twoPointShape = new FeniceShapeData();
            twoPointShape.ShapePoints.Add(new FeniceShapePoint());
            twoPointShape.ShapePoints.Add(new FeniceShapePoint { X = 1 });
            // M is added before C, yet C is expected on the first line; with no numerics, integers
            // or off-load code, two empty lines follow and no SCA line.
            PieceHeader header = new PieceHeader();
            header._TextParameters.Add("M", "S355");
            header._TextParameters.Add("C", "K1");
            // Several material options share one line in the order added.
            Material twoOptionMaterial = new Material();
            twoOptionMaterial._TextParameters.Add("M", "S355");
            twoOptionMaterial._TextParameters.Add("G", "J2");

            // A hole with an empty Tool writes nothing, while one whose Tool was never set still
            // writes a line, with diameter 0 printed without decimals.
            return new TheoryData<Action<StreamWriter>, string>
            {
                { writer => new FeniceProfile().Write(writer, 2), "" },
                { writer => new Material().Write(writer, 2), "[[MAT]]\n[MAT] \n\n" },
                { writer => twoOptionMaterial.Write(writer, 2), "[[MAT]]\n[MAT] M:S355 G:J2 \n\n" },
                { writer => new FeniceHole { Tool = "", Diameter = 18 }.Write(writer, 2), "" },
                { writer => new FeniceHole { Face = FeniceFace.C, X = 10, Y = 20 }.Write(writer, 2), "[HOL]   TS37   DC0 X10.00 Y20.00\n" },
                { writer => onePointScribe.Write(writer, 2), "" },
                { writer => twoPointShape.Write(writer, 2, OutputMode.Shape), "" },
                { writer => header.Write(writer, 2), "[HEAD]   C:K1 \nM:S355 \n\n\n" }
            };
        }

        [Theory]
        [MemberData(nameof(SmallSections))]
        public void EmptyOrShortSectionsWriteOnlyWhatTheirRulesAllow(Action<StreamWriter> write, string expected)
        {
            Assert.Equal(expected, Written(write));
        }
    }
}
