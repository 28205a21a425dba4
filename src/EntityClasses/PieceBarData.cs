/*
 * Writes bar data as one line with no tag: text parameters as "key:value", then numeric parameters
 * as the key plus the formatted value, then integer parameters as the key plus the plain integer.
 */
using FeniceUtility.Interfaces;
using AC.StruCam;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FeniceUtility.EntityClasses
{
    public class PieceBarData : ParameterData, IOutput
    {
        /// <summary>
        /// Format: Key is the parameter name, Value is the value of the parameter
        /// </summary>
        public Dictionary<string, int> _IntegerParameters { get; set; }

        /// <summary>
        /// The base constructor has already created the text and numeric dictionaries, so this one
        /// adds only the integer dictionary.
        /// </summary>
        public PieceBarData()
        {
            _IntegerParameters = new Dictionary<string, int>();
        }

        public void Write(StreamWriter streamOutput, int numberOfDecimalPlaces)
        {
            StringBuilder dataString = new StringBuilder();
            foreach (var nonNumericOption in _TextParameters)
            {
                dataString.AppendFormat("{0}:{1} ", nonNumericOption.Key, nonNumericOption.Value);
            }
            foreach (var numericOption in _NumericParameters)
            {
                string strValue = Format.DblToString(numericOption.Value, 0, ' ', numberOfDecimalPlaces);
                dataString.AppendFormat("{0}{1} ", numericOption.Key, strValue);
            }
            foreach (var intOption in _IntegerParameters)
            {
                dataString.AppendFormat("{0}{1} ", intOption.Key, intOption.Value);
            }
            // When all three dictionaries are empty, an empty line is still written.
            streamOutput.WriteLine(dataString.ToString());
        }
    }
}
