/*
 * Writes the profile block: a "[[PRF]]" heading, one "[PRF]" line with text options as "key:value"
 * and numeric options as the key plus the formatted value, then a blank line.
 */
using AC.StruCam;
using FeniceUtility.Interfaces;
using System.IO;
using System.Text;

namespace FeniceUtility.EntityClasses
{
    public class FeniceProfile : ParameterData, IOutput
    {
        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            // With no parameters of either kind, the whole block is left out, heading included.
            if (_TextParameters.Keys.Count == 0 && _NumericParameters.Keys.Count == 0)
            {
                return;
            }
            streamOutputFile.WriteLine("[[PRF]]");
            StringBuilder profileString = new StringBuilder("[PRF]  "); 
            foreach (var profileOption in _TextParameters)
            {
                profileString.AppendFormat("{0}:{1} ", profileOption.Key, profileOption.Value); 
            }

            // Numeric options always come after all text options on the line.
            foreach (var profileOption in _NumericParameters)
            {
                string strValue = Format.DblToString(profileOption.Value, 0, ' ', numberOfDecimalPlaces); 
                profileString.AppendFormat("{0}{1} ", profileOption.Key, strValue); 
            }
            streamOutputFile.WriteLine(profileString.ToString()); 
            streamOutputFile.WriteLine();
        }
	}
}
