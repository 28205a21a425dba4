using System.Collections.Generic;

namespace FeniceUtility.EntityClasses
{
    /// <summary>
    /// Base for text and numeric parameter sets shared by the output sections.
    /// </summary>
    public class ParameterData
    {
        /// <summary>
        /// Format: Key is the parameter name, Value is the value of the parameter so File Name, value is PieceABC
        /// </summary>
        public Dictionary<string, string> _TextParameters { get; set; }

        /// <summary>
        /// Format: Key is the parameter name, Value is the value of the parameter so D34.22 then Key is D, Value is 34.22
        /// </summary>
        public Dictionary<string, double> _NumericParameters { get; set; }

        /// <summary>
        /// Both dictionaries start empty, so writers never meet null.
        /// </summary>
        public ParameterData()
        {
            _TextParameters = new Dictionary<string, string>();
            _NumericParameters = new Dictionary<string, double>();
        }
    }
}
