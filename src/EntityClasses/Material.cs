/*
 * Writes the material block: a "[[MAT]]" heading, one "[MAT]" line of text parameters as
 * "key:value", then a blank line.
 */
using System.Text;
using System.IO;
using FeniceUtility.Interfaces;

namespace FeniceUtility.EntityClasses
{
	public class Material : ParameterData, IOutput
    {
        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            // Unlike the profile, this block is written even when there are no parameters.
            streamOutputFile.WriteLine("[[MAT]]");
            StringBuilder materialString = new StringBuilder("[MAT] ");
            foreach (var materialOption in this._TextParameters)
            {
                // A space follows each option, as in the profile line, so options stay apart.
                materialString.AppendFormat("{0}:{1} ", materialOption.Key, materialOption.Value);
            }
            streamOutputFile.WriteLine(materialString.ToString());
            streamOutputFile.WriteLine("");
        }
    }
}
