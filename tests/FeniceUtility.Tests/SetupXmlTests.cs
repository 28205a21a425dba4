/*
 * Tests ParseXMLFile, which reads a machine setup XML into per-face tool sets, scribe tools,
 * notching macros, output options and off-load codes. Load is also the helper MapTests uses. It
 * writes the body inside a MachineSetup root to a temporary file, calls Load and deletes the file.
 * It returns Load's result and the parser even on failure, so partial results can still be
 * checked.
 */
using System.IO;
using FeniceUtility.Enums;
using Xunit;

namespace FeniceUtility.Tests
{
    public class SetupXmlTests
    {
        /// <summary>
        /// Writes the setup body inside a root element to a temporary file and loads it.
        /// </summary>
        internal static bool Load(string body, out ParseXMLFile setup)
        {
            // GetTempFileName creates an empty file with a unique name, so tests running in
            // parallel do not share it.
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, "<MachineSetup>" + body + "</MachineSetup>");
            setup = new ParseXMLFile();
            // The file is deleted right after this call, so everything must be read during Load.
            bool loaded = setup.Load(fileName);
            File.Delete(fileName);
            // setup is handed back even when loaded is false.
            return loaded;
        }

        [Fact]
        public void LoadServesToolSetsMacrosOptionsAndOffLoadCodes()
        {
            bool loaded = Load(@"
  <ToolSet><Face level=""A""/><Sizes><Tool Diameter=""18"" Code=""T1A""/><Tool Diameter=""22.5"" Code=""T2A""/></Sizes></ToolSet>
  <ToolSet><Face level=""C""/><Sizes><Tool Diameter=""18"" Code=""T1C""/></Sizes>
    <ScribeTool Exists=""true"" Code=""TS70"" Diameter=""6"" Depth=""0.5""/></ToolSet>
  <Group GroupCode=""1""><Macro><Prefix PreFixCode=""NL""/><Ends><End>I</End><End>F</End></Ends>
    <ExtremeParameters><Parameter>DA</Parameter></ExtremeParameters><ToolType Type=""Triangular""/></Macro></Group>
  <RectangularToolWidth><Width>42.5</Width></RectangularToolWidth>
  <OutputOptions OutputScribeData=""true"" OutputPopMarks=""true"" OutputMacros=""true"" NumberOfDecimalPlaces=""3""
    OutputShapeData=""true"" OutputCutData=""true"" CreateStamp=""true""/>
  <OffLoadCodes><Code Value=""BUT"" From=""0"" To=""6000"" Shapes=""I""/><Code Value=""STAN"" From=""6000"" To=""12000""/></OffLoadCodes>",
                out ParseXMLFile setup);

            Assert.True(loaded);
            // Level A serves as the bottom flange set and C as the web set; with no B, the top
            // flange set returns "" for any diameter.
            Assert.Equal(FeniceFace.A, setup.GetBottomFlangeToolSet().Face);
            Assert.Equal("T2A", setup.GetBottomFlangeToolSet().GetToolCode(22.5));
            Assert.Equal("T1C", setup.GetWebToolSet().GetToolCode(18));
            Assert.Equal("", setup.GetTopFlangeToolSet().GetToolCode(18));
            Assert.False(setup.GetBottomFlangeToolSet().HasScribeTool);
            // A scribe tool is attached only where a ScribeTool element is given, on C.
            Assert.True(setup.GetWebToolSet().HasScribeTool);
            Assert.Equal("TS70", setup.GetWebToolSet().ScribingTool.ToolCode);
            Assert.Equal(6, setup.GetWebToolSet().ScribingTool.Diameter);
            Assert.Equal(0.5, setup.GetWebToolSet().ScribingTool.Depth);
            // One name per End: prefix, end letter and the group code as two digits, 1 giving 01.
            Assert.Equal(new[] { "NLI01", "NLF01" }, setup.GetListOfMacrosSupported());
            Assert.Equal(NotchingTool.Triangular, setup.Macros()[0].Tool);
            Assert.Equal(new[] { "DA" }, setup.Macros()[0].KeyExtremetityParameters);
            Assert.Equal(42.5, setup.RectangularToolWidth());
            Assert.Equal(3, setup.NumberOfDecimalPlaces);
            Assert.True(setup.OutputScribeData && setup.OutputPopMarks && setup.OutputMacros && setup.CreateStamp);
            // The OutputShapeData and OutputCutData attributes come back as the ForPlates
            // properties.
            Assert.True(setup.OutputShapeDataForPlates && setup.OutputCutDataForPlates);
            Assert.Equal(2, setup.OffLoadCodes().Count);
            // Codes keep file order; EndVale is the property name as it stands.
            Assert.Equal("STAN", setup.OffLoadCodes()[1].Code);
            Assert.Equal(6000, setup.OffLoadCodes()[1].StartValue);
            Assert.Equal(12000, setup.OffLoadCodes()[1].EndVale);
            Assert.True(setup.OffLoadCodes()[0].ApplyToShape(AC.DSTV.DstvUtility.Shape.I));
            Assert.False(setup.OffLoadCodes()[0].ApplyToShape(AC.DSTV.DstvUtility.Shape.L));

            // A missing file gives false rather than an exception.
            Assert.False(new ParseXMLFile().Load(Path.Combine(Path.GetTempPath(), "no-such-setup.xml")));
        }

        [Theory]
        [InlineData("nl", "1", "I", false, new string[0])]
        [InlineData("NLX", "1", "I", false, new string[0])]
        [InlineData("NL", "2", "I", false, new string[0])]
        [InlineData("NL", "1", "X", true, new string[0])]
        [InlineData("NL", "1", "M", true, new[] { "NLM01" })]
        public void MacroNeedsTwoCapitalsGroupOneAndEndsIFOrM(string prefix, string groupCode, string end, bool expectedLoaded,
            string[] expectedSupported)
        {
            // A lower-case or three-letter prefix or a group other than 1 fails the load and adds
            // no macro. An unknown end letter X still loads but adds nothing, and M gives NLM01.
            bool loaded = Load($@"<Group GroupCode=""{groupCode}""><Macro><Prefix PreFixCode=""{prefix}""/><Ends><End>{end}</End></Ends></Macro></Group>",
                out ParseXMLFile setup);

            Assert.Equal(expectedLoaded, loaded);
            Assert.Equal(expectedSupported, setup.GetListOfMacrosSupported());
        }

        [Fact]
        public void MalformedNumberInLaterSectionFailsButKeepsEarlierSections()
        {
            bool loaded = Load(@"
  <ToolSet><Face level=""C""/><Sizes><Tool Diameter=""18"" Code=""T1C""/></Sizes></ToolSet>
  <RectangularToolWidth><Width>wide</Width></RectangularToolWidth>
  <OutputOptions NumberOfDecimalPlaces=""3""/>", out ParseXMLFile setup);

            // The width "wide" does not parse, so Load returns false.
            Assert.False(loaded);
            Assert.Equal("T1C", setup.GetWebToolSet().GetToolCode(18));
            // The tool set read before the bad width is kept, but the OutputOptions after it are
            // not applied, leaving NumberOfDecimalPlaces at 2 instead of 3.
            Assert.Equal(2, setup.NumberOfDecimalPlaces);
        }

        [Theory]
        [InlineData(17.5004, "T175")]
        [InlineData(17.501, "")]
        [InlineData(17.4999, "T175")]
        public void ToolIsFoundByDiameterRoundedToThousandths(double diameter, string expected)
        {
            Assert.True(Load(@"<ToolSet><Face level=""C""/><Sizes><Tool Diameter=""17.5"" Code=""T175""/></Sizes></ToolSet>",
                out ParseXMLFile setup));

            // The diameter is rounded to three places before lookup. 17.5004 and 17.4999 both
            // become 17.500 and match, while 17.501 does not and gives "".
            Assert.Equal(expected, setup.GetWebToolSet().GetToolCode(diameter));
        }
    }
}
