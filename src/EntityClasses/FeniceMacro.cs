/*
 * Holds a named notching macro with its numeric parameters and writes it as one "[NOTCH]" line.
 * GetMacroEnd reads from the macro name which end of the piece the macro belongs to, so the name
 * must be set before MacroPreFix or GetMacroEnd is used.
 */
using AC.StruCam;
using FeniceUtility.Helper;
using FeniceUtility.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;

using static FeniceUtility.EntityClasses.FeniceMacro;

namespace FeniceUtility.EntityClasses
{
    public class FeniceMacro : IOutput
    {
        public string MacroPreFix
        {
            // The name needs at least two characters, or Substring throws.
            get { return _MacroName.Substring(0, 2); }
        }

        public string _MacroName;
        /// <summary>
        /// Format: Key is the parameter name, Value is the value of the parameter so D34.22 then Key is D, Value is 34.22
        /// </summary>
        public Dictionary<string, double> _NumericParameters { get; set; }

        public FeniceMacro()
        {
            _NumericParameters = new Dictionary<string, double>();
        }

        /// <summary>
        /// Outputs the Macro to the output file.
        /// </summary>
        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            StringBuilder macroString = new StringBuilder("[NOTCH] ");
            macroString.AppendFormat("MAC:{0} ", _MacroName);

            // Each parameter is appended as its key followed directly by the formatted value and a
            // space, with no separator between key and value.
            foreach (KeyValuePair<string, double> macOption in _NumericParameters)
            {
                string strValue = Format.DblToString(macOption.Value, 0, ' ', numberOfDecimalPlaces);
                // the following statement locks the format.
                macroString.AppendFormat(CultureInfo.InvariantCulture, "{0}{1} ", macOption.Key, strValue);
            }
            streamOutputFile.WriteLine(macroString.ToString()); 
        }

        internal PieceEnd GetMacroEnd()
        {
            PieceEnd macroEnd = PieceEnd.NotSet;
            // Only five-character names carry an end letter, at index 2. For example "ABF12" gives
            // "F", which maps to Final through the Description attributes, and a name of any other
            // length stays NotSet.
            if(_MacroName.Length == 5)
            {
                macroEnd = EnumEx.GetValueFromDescription<PieceEnd>(_MacroName.Substring(2, 1));
            }
            return macroEnd;
        }

        public enum PieceEnd
        {
            [Description("")]
            NotSet,
            [Description("I")]
            Initial,
            [Description("F")]
            Final,
            [Description("M")]
            Middle
        }
    }
}
