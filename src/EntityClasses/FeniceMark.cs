/*
 * Holds a piece mark text and its X position and writes them as a "[MARK]" line, leaving the line
 * out when no mark is set.
 */
using AC.StruCam;
using FeniceUtility.Interfaces;
using System.IO;

namespace FeniceUtility.EntityClasses
{
    public class FeniceMark : IOutput
    {
        private string _Mark;

        public string Mark
        {
            get { return _Mark; }
            // Setting null throws. The text is trimmed first, then cut to 12 characters.
            set { _Mark = InvokeMarkRules(value, value.Trim()); }
        }

        /// <summary>
        /// The text is cut before spaces are replaced, so "  AB CD  " becomes "AB_CD" and no result
        /// is longer than 12 characters.
        /// </summary>
        private static string InvokeMarkRules(string value, string tempString)
        {
            if (tempString.Length > 12)
            {
                tempString = tempString.Substring(0, 12);
            }
            tempString = tempString.Replace(" ", "_");
            return tempString;
        }

        public double X { get; set; }
        
        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            if (!string.IsNullOrEmpty(Mark))
            {
                // X goes through the format string itself, not through DblToString with
                // numberOfDecimalPlaces.
                streamOutputFile.WriteLine("[MARK] X{0}  N:{1}", X, Mark);
            }
        }
    }
}
