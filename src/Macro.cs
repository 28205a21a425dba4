/*
 * Builds the text line for one macro. The line starts with the MAC: prefix and a name made of the
 * base name, the end-of-piece code and the group code. Each name/value parameter pair is then
 * appended in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using FeniceUtility.Helper;
using FeniceUtility.Tools;

namespace FeniceUtility
{
    public class Macro
    {
        /// <summary>
        /// Name/value pairs in output order. The caller's list is stored by reference, so later
        /// changes to that list show up in ToString.
        /// </summary>
        private readonly List<Tuple<string, double>> _parameterData;
        public string MacroName { get; set; }

        public string GroupCode { get; set; }

        public PieceEnd EndOfPiece { get; set; }

       /// <summary>
       /// The Description attributes carry the one-letter codes used in the composed name. NotSet
       /// has no such attribute.
       /// </summary>
       public enum PieceEnd
        {
            [Description("I")] Initial,
            [Description("F")] Final,
            [Description("M")] Middle,
            NotSet
        }

        public Macro(string name, PieceEnd end, string postfix, List<Tuple<string, double>> parameters)
        {
            MacroName = name;
            EndOfPiece = end;
            GroupCode = postfix;
            _parameterData = parameters;
        }

        private string CreateMacroName()
        {
            // The parts are joined with no separator, so the group code directly follows the end
            // code.
            return MacroName + EndOfPiece.GetDescription() + GroupCode;
        }

        public override string ToString()
        {
            var macroData = new StringBuilder("MAC:" + CreateMacroName());

            foreach (var parameter in _parameterData)
            {
                const int fieldLength = 0;
                var formattedValue = AC.StruCam.Format.DblToString(parameter.Item2, fieldLength, ' ', 2);
                // The parameter name is written straight before its formatted value, with only a
                // leading space between pairs.
                macroData.Append(" " + parameter.Item1 + formattedValue);
            }
              
            return macroData.ToString();
        }
    }
}
