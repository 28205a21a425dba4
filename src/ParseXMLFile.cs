/*
 * Reads a machine configuration XML file and exposes its contents through several configuration
 * interfaces. Load parses the file, then runs five passes over the root's descendants in a fixed
 * order: tool sets per face, macro groups, rectangular tool width, output flags, and off-load
 * codes. Each pass fills private fields or properties that the getters and the list-returning
 * methods hand out. The values are only meaningful after Load has run. Any exception in any pass
 * is caught in one place in Load.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;
using FeniceUtility.Properties;
using FeniceUtility.Tools;
using System;
using System.Xml.Linq;

namespace FeniceUtility
{
    /// <summary>
    /// One instance serves every implemented interface, so all consumers read the same state filled
    /// by a single Load call.
    /// </summary>
    public class ParseXMLFile : IMachineSetUp, IMachineParameters, IMacrosSupported, IMacrosTools, IFeniceParameters
    {
        private readonly ToolSet _webToolSet;
        private readonly ToolSet _topFlangeToolSet;
        private readonly ToolSet _BottomFlangeToolSet;
        private readonly ToolSet _rearWebToolSet;
        private readonly List<MacroDefinition> _macros;
        private double _RectangularToolWidth;
        private List<OffLoadCode> _OffLoadCodes;
        private bool _bPopMarks;
        private bool bScribeData;
        private bool _bOutputMacros;
        private int _numberOfDecimalPlaces;
        private StationaryVice _stationaryVice;
        private string _macroIdentification;

        public bool OutputShapeDataForPlates { get; private set; }
        
        public bool OutputCutDataForPlates { get; private set; }

        public bool OutputPopMarks { get; private set; }

        public bool OutputScribeData { get; private set; }

        public bool OutputMacros { get; private set; }

        public int NumberOfDecimalPlaces { get; private set; }
   
        public string MacroElementIdentifier { get; private set; }
        public bool CreateStamp { get; private set; }

        /// <summary>
        /// The face letters map to tool sets as A bottom flange, B top flange, C web and D rear
        /// web. GetCurrentToolSet relies on the same mapping when reading the file.
        /// </summary>
        public ParseXMLFile()
        {
            _BottomFlangeToolSet = new ToolSet(FeniceFace.A);
            _topFlangeToolSet = new ToolSet(FeniceFace.B);
            _webToolSet = new ToolSet(FeniceFace.C);
            _rearWebToolSet = new ToolSet(FeniceFace.D);
            _macros = new List<MacroDefinition>();
            _OffLoadCodes = new List<OffLoadCode>();
            _RectangularToolWidth = 0;
            // These defaults hold unless an OutputOptions element supplies the matching attribute.
            NumberOfDecimalPlaces = 2;
            MacroElementIdentifier = "[MAC]"; // default
            OutputShapeDataForPlates = false;
            OutputCutDataForPlates = false;
            CreateStamp = false;
        }

        /// <summary>
        /// On any failure it writes the exception message to the console and returns false.
        /// Failures include an unreadable file, a malformed number or boolean, or a duplicate tool
        /// diameter. Values applied by earlier passes are not rolled back. Calling Load again
        /// appends to the macro and off-load lists and re-adds tools rather than replacing them.
        /// </summary>
        public bool Load(string fileName)
        {
            var success = true;

            try
            {
                var xmlDocument = XDocument.Load(fileName);

                if (xmlDocument.Root != null)
                {
                    ProcessToolSets(xmlDocument);
                    ProcessMacros(xmlDocument);
                    ProcessRectangularToolWidth(xmlDocument);
                    ProcessOutputOptions(xmlDocument);
                    ProcessOffLoadCodes(xmlDocument);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(Resources.ErrorLoadingXMLConfigurationFile, ex.Message);
                success = false;
            }
           
            return success;
        }

        /// <summary>
        /// Every OutputOptions element anywhere under the root is applied in document order, so a
        /// later element overrides an earlier one. Unknown attributes are ignored. A non-boolean
        /// value makes bool.Parse throw, which fails Load.
        /// </summary>
        private void ProcessOutputOptions(XDocument xml)
        {
            if (xml.Root != null)
                foreach (var options in xml.Root.Descendants("OutputOptions"))
                {
                    if (options.HasAttributes)
                        foreach (var attribute in options.Attributes())
                            if (attribute.Name == "OutputScribeData")
                                OutputScribeData = bool.Parse(attribute.Value);
                            else if (attribute.Name == "OutputPopMarks")
                                OutputPopMarks = bool.Parse(attribute.Value);
                            else if (attribute.Name == "OutputMacros")
                                OutputMacros = bool.Parse(attribute.Value);
                            else if (attribute.Name == "NumberOfDecimalPlaces")
                                NumberOfDecimalPlaces = int.Parse(attribute.Value);
                            else if (attribute.Name == "OutputShapeData")
                                OutputShapeDataForPlates = bool.Parse(attribute.Value);
                            else if (attribute.Name == "OutputCutData")
                                OutputCutDataForPlates = bool.Parse(attribute.Value);
                            else if (attribute.Name == "CreateStamp")
                                CreateStamp = bool.Parse(attribute.Value);
                }
        }

        /// <summary>
        /// When several Width elements exist, the last one wins. The invariant culture means "12.5"
        /// reads as 12.5 on any locale. If no Width is present, the value stays 0.
        /// </summary>
        private void ProcessRectangularToolWidth(XDocument xml)
        {
            if (xml.Root != null)
                foreach (var width in xml.Root.Descendants("RectangularToolWidth"))
                {
                    var elem = width.Element("Width");
                    if (elem != null)
                    {
                        _RectangularToolWidth = double.Parse(elem.Value, NumberFormatInfo.InvariantInfo);
                    }
                }
        }

        private void ProcessMacros(XDocument xml)
        {
            if (xml.Root != null)
                foreach (var groupElement in xml.Root.Descendants("Group"))
                {
                    // The group code defaults to 1 when the attribute is missing. For example,
                    // Group GroupCode="3" gives every macro directly inside it group 3.
                    var groupCode = 1;
                    var attribute = groupElement.Attribute("GroupCode");
                    if (attribute != null)
                        groupCode = int.Parse(attribute.Value);

                    var macros = groupElement.Elements("Macro");
                    ProcessMacro(macros, groupCode);
                }
        }

        private void ProcessMacro(IEnumerable<XElement> macroElements, int groupCode)
        {
            foreach (var macroElement in macroElements)
            {
                var parameters = new List<string>();

                var notchingTool = NotchingTool.NotSet;

                var ends = new List<MacroEnds>();

                // The prefix stays empty when there is no Prefix element. If the element exists
                // but lacks PreFixCode, the explicit string cast yields null instead.
                var prefix = string.Empty;

                var prefixElement = macroElement.Element("Prefix");

                if (prefixElement != null)
                {
                    prefix = (string)prefixElement.Attribute("PreFixCode");
                }
                       
                ProcessEnds(macroElement, ends);

                ProcessExtremeParameters(macroElement, parameters);

                notchingTool = ProcessToolType(macroElement, notchingTool);

                // One definition is added per Macro element, even when it has no ends or
                // parameters.
                var macroDefinition = new MacroDefinition(prefix, groupCode, notchingTool, parameters, ends);
                _macros.Add(macroDefinition);
            }
        }

        /// <summary>
        /// It returns the value passed in unless the Type attribute is exactly "Triangular" or
        /// "Rectangular". If ToolType lacks a Type attribute, Equals is called on null, and the
        /// resulting exception fails Load.
        /// </summary>
        private static NotchingTool ProcessToolType(XElement macroElement, NotchingTool currentNotchingTool)
        {
            var toolTypeElement = macroElement.Element("ToolType");

            if (toolTypeElement != null)
            {
                var toolType = (string)toolTypeElement.Attribute("Type");

                if (toolType.Equals("Triangular"))
                    currentNotchingTool = NotchingTool.Triangular;
                else if (toolType.Equals("Rectangular"))
                    currentNotchingTool = NotchingTool.Rectangular;
            }
            return currentNotchingTool;
        }

        private static void ProcessExtremeParameters(XElement macroElement, List<string> extremeParameters)
        {
            // Parameters from all ExtremeParameters blocks are collected as raw text, in document
            // order.
            foreach (var parameterElement in macroElement.Elements("ExtremeParameters").Elements("Parameter"))
            {
                extremeParameters.Add(parameterElement.Value);
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive texts I, F and M are kept, and any other value is
        /// dropped. A repeated end is added again, which later yields repeated names in
        /// GetListOfMacrosSupported.
        /// </summary>
        private static void ProcessEnds(XElement macroElement, List<MacroEnds> ends)
        {
            foreach (var endElement in macroElement.Elements("Ends").Elements("End"))
            {
                var end = endElement.Value;

                var macroEnd = MacroEnds.NotSet;

                if (end.Equals("I"))
                    macroEnd = MacroEnds.I;
                else if (end.Equals("F"))
                    macroEnd = MacroEnds.F;
                else if (end.Equals("M"))
                    macroEnd = MacroEnds.M;

                if (macroEnd != MacroEnds.NotSet)
                    ends.Add(macroEnd);
            }

        }

        private void ProcessToolSets(XDocument xml)
        {
            if (xml.Root != null)
                foreach (var toolSetElement in xml.Root.Descendants("ToolSet"))
                {
                    var faceElement = toolSetElement.Element("Face");

                    if (faceElement != null)
                    {
                        // A missing level attribute leaves the face code null, and
                        // GetCurrentToolSet then throws on Equals. An unknown letter returns null,
                        // so that ToolSet element is skipped.
                        var faceCode = (string)faceElement.Attribute("level");

                        var currentToolSet = GetCurrentToolSet(faceCode);

                        if (currentToolSet != null)
                            ProcessCurrentToolSet(toolSetElement, currentToolSet);
                    }
                }
        }

        /// <summary>
        /// Tool sizes are read before the scribe tool. Several ToolSet elements for the same face
        /// add to one shared tool set.
        /// </summary>
        private static void ProcessCurrentToolSet(XElement toolSetElement, ToolSet currentToolSet)
        {
            var sizes = toolSetElement.Elements("Sizes");

            ProcessToolElement(currentToolSet, sizes);

            ProcessScribeToolElement(toolSetElement, currentToolSet);
        }

        private void ProcessOffLoadCodes(XDocument xml)
        {
            if (xml.Root != null)
                foreach (var offLoadCodes in xml.Root.Descendants("OffLoadCodes"))
                    ProcessCurrentOffLoadCode(offLoadCodes);
        }
        
        private void ProcessCurrentOffLoadCode(XElement offLoadCodesElement)
        {
            foreach (var code in offLoadCodesElement.Elements("Code"))
            {
                if (code != null)
                {
                    // A Code element with no attributes still adds an entry with the object's
                    // default values.
                    var offLoadCode = new OffLoadCode();

                    if (code.HasAttributes)
                        foreach (var attribute in code.Attributes())
                            if (attribute.Name == "Value")
                                offLoadCode.Code = attribute.Value;
                            else if (attribute.Name == "From")
                                offLoadCode.StartValue = double.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
                            else if (attribute.Name == "To")
                                offLoadCode.EndVale = double.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
                            else if (attribute.Name == "Shapes")
                                offLoadCode.SetIncludeShapes(attribute.Value);
                            else if (attribute.Name == "NotShapes")
                                offLoadCode.SetExcludeShapes(attribute.Value);
                            else if (attribute.Name == "Profiles")
                                offLoadCode.SetIncludeProfiles(attribute.Value);
                            else if (attribute.Name == "NotProfiles")
                                offLoadCode.SetExcludeProfiles(attribute.Value);

                    _OffLoadCodes.Add(offLoadCode);
                }
            }
        }

        /// <summary>
        /// Only the first ScribeTool element is read. Attributes missing from it leave the tool
        /// set's existing values untouched.
        /// </summary>
        private static void ProcessScribeToolElement(XElement toolSetElement, ToolSet currentToolSet)
        {
            var scribeToolElement = toolSetElement.Element("ScribeTool");

            if (scribeToolElement != null && scribeToolElement.HasAttributes)
                foreach (var attribute in scribeToolElement.Attributes())
                    if (attribute.Name == "Exists")
                        currentToolSet.HasScribeTool = bool.Parse(attribute.Value);
                    else if (attribute.Name == "Code")
                        currentToolSet.ScribingTool.ToolCode = attribute.Value;
                    else if (attribute.Name == "Diameter")
                        currentToolSet.ScribingTool.Diameter = double.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
                    else if (attribute.Name == "Depth")
                        currentToolSet.ScribingTool.Depth = double.Parse(attribute.Value, NumberFormatInfo.InvariantInfo);
        }

        private static void ProcessToolElement(ToolSet currentToolSet, IEnumerable<XElement> sizes)
        {
            foreach (var toolElement in sizes.Elements("Tool"))
            {
                // The explicit double cast parses with XML number rules, independent of culture.
                // It throws when the Diameter attribute is missing. A missing Code attribute
                // stores null.
                var toolSize = (double)toolElement.Attribute("Diameter");

                var toolCode = (string)toolElement.Attribute("Code");

                // Duplicate diameters on one face throw, which fails the whole Load.
                currentToolSet.tools.Add(toolSize, toolCode);
            }
        }

        /// <summary>
        /// Codes are compared case-sensitively, so "a" does not match face A.
        /// </summary>
        private ToolSet GetCurrentToolSet(string faceCode)
        {
            ToolSet currentToolSet = null;

            if (faceCode.Equals("A"))
                currentToolSet = _BottomFlangeToolSet;
            else if (faceCode.Equals("B"))
                currentToolSet = _topFlangeToolSet;
            else if (faceCode.Equals("C"))
                currentToolSet = _webToolSet;
            else if (faceCode.Equals("D"))
                currentToolSet = _rearWebToolSet;
            return currentToolSet;
        }

        public ToolSet GetWebToolSet()
        {
            return _webToolSet;
        }

        public ToolSet GetTopFlangeToolSet()
        {
            return _topFlangeToolSet;
        }

        public ToolSet GetBottomFlangeToolSet()
        {
            return _BottomFlangeToolSet;
        }

        public ToolSet GetRearWebToolSet()
        {
            return _rearWebToolSet;
        }

        /// <summary>
        /// Always returns Top, whatever the file contains.
        /// </summary>
        public StationaryVice GetStationaryVicePosition()
        {
            return StationaryVice.Top;
        }

        public List<string> GetListOfMacrosSupported()
        {
            var listOfMacros = new List<string>();

            foreach (var macro in _macros)
                foreach (var end in macro.Ends)
                {
                    var combinedMacroAndPostfix = string.Format("{0}{1}0{2}", macro.MacroName, end.ToString(), macro.GroupCode);
                    listOfMacros.Add(combinedMacroAndPostfix);
                }

            return listOfMacros;
        }

        /// <summary>
        /// Returns the live internal list, so changes made by callers affect later calls.
        /// </summary>
        public List<MacroDefinition> Macros()
        {
            return _macros;
        }

        public double RectangularToolWidth()
        {
            return _RectangularToolWidth;
        }

        /// <summary>
        /// Always true; no file setting changes it.
        /// </summary>
        public bool HasRotatingBlade()
        {
            return true;
        }

        /// <summary>
        /// Returns the live internal list, filled in document order by ProcessCurrentOffLoadCode.
        /// </summary>
        public List<OffLoadCode> OffLoadCodes()
        {
            return _OffLoadCodes;
        }
    }
}
