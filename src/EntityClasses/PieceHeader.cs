/*
 * Writes a piece header as up to five lines: a "[HEAD]" line of selected text parameters, a line
 * of the remaining text parameters, a line of numeric parameters, a line of integer parameters and
 * an "SCA" off-load line. The "[HEAD]", numeric and integer lines are written even when they are
 * empty. The second text line and the off-load line appear only when they have content.
 */
using FeniceUtility.Interfaces;
using FeniceUtility.Enums;
using System;
using AC.StruCam;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace FeniceUtility.EntityClasses
{
    public class PieceHeader : ParameterData, IOutput
    {
        /// <summary>
        /// Format: Key is the parameter name, Value is the value of the parameter
        /// </summary>
        public Dictionary<string, int> _IntegerParameters { get; set; }
        public string OffLoadCode { get; set; }

        public PieceHeader()
        {
            _IntegerParameters = new Dictionary<string, int>();
        }

        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            StringBuilder characterHeaderString = new StringBuilder("[HEAD]   ");
            StringBuilder headerString = new StringBuilder();

            foreach (var characterOption in _TextParameters)
            {
                // Only keys C, D and N go on the "[HEAD]" line. For example, keys C, P and N give
                // "[HEAD]   C:.. N:.. " and a second line "P:.. ".
                if((characterOption.Key == "C") || (characterOption.Key == "D") || (characterOption.Key == "N"))
                {
                    characterHeaderString.AppendFormat("{0}:{1} ", characterOption.Key, characterOption.Value);
                }
                else
                {
                    headerString.AppendFormat("{0}:{1} ", characterOption.Key, characterOption.Value);
                }
            }
            streamOutputFile.WriteLine(characterHeaderString.ToString());
            if(!string.IsNullOrEmpty(headerString.ToString()))
            {
                streamOutputFile.WriteLine(headerString.ToString()); 
            }

            // The builder is reused, so it must be cleared here; without this the extra text
            // options would be repeated in front of the numeric ones.
            headerString.Clear();
            foreach (var doubleOption in _NumericParameters)
            {
                string strValue = Format.DblToString(doubleOption.Value, 0, ' ', numberOfDecimalPlaces);
                headerString.AppendFormat("{0}{1} ", doubleOption.Key, strValue);
            }
            streamOutputFile.WriteLine(headerString.ToString());

            StringBuilder intOptionsString = new StringBuilder();
            foreach (var intOption in _IntegerParameters)
            {
                intOptionsString.AppendFormat("{0}{1} ", intOption.Key, intOption.Value);
            }
            streamOutputFile.WriteLine(intOptionsString.ToString());

            // For example, an OffLoadCode of "7" writes the line "SCA7".
            if (!String.IsNullOrEmpty(OffLoadCode))
                streamOutputFile.WriteLine("SCA" + OffLoadCode); 

        }
    }
}
