/*
 * Writes a bar's header block: the [[BAR]] and [HEAD] markers, then one line of text parameters as
 * key:value and one line of numeric parameters with key and value run together, then
 * AdditionalParameters. Each parameter ends with a space, so both parameter lines end with a
 * trailing space.
 */
using System.IO;
using System.Text;
using FeniceUtility.Interfaces;

namespace FeniceUtility.EntityClasses
{
	public class BarHeader : ParameterData, IOutput
	{
		public string AdditionalParameters { get; set; }

		public void Write(StreamWriter streamOutput, int numberOfDecimalPlaces)
		{
			streamOutput.WriteLine("[[BAR]]");
			streamOutput.WriteLine("[HEAD]");
			
			var textParams = new StringBuilder();
			foreach (var pair in this._TextParameters)
			{
				textParams.AppendFormat("{0}:{1} ", pair.Key, pair.Value);
			}
			streamOutput.WriteLine(textParams.ToString());

			var numericParams = new StringBuilder();
			foreach (var pair in this._NumericParameters)
			{
				numericParams.AppendFormat("{0}{1} ", pair.Key, pair.Value);
			}
			
			streamOutput.WriteLine(numericParams.ToString());
			// A null AdditionalParameters writes an empty line, so the block always has five
			// lines.
			streamOutput.WriteLine(AdditionalParameters);
		}
	}
}
