using System;
using System.Collections.Generic;

namespace FeniceUtility.Tools
{
    /// <summary>
    /// Maps hole diameters to tool codes, keyed by diameter rounded to thousandths so that doubles
    /// can be matched.
    /// </summary>
    public class ToolDictionaryWrapper
    {
        private readonly Dictionary<int, string> _toolsDirectionary;

        private const int MULTIPLIER = 1000;

        public ToolDictionaryWrapper()
        {
            _toolsDirectionary = new Dictionary<int, string>();
        }

        public void Add(double diameter, string toolCode)
        {
            // The key is rounded, so 17.9999 still matches 18. Adding the same key twice throws.
            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);

            _toolsDirectionary.Add(diameterKey, toolCode);
        }

        public void Delete(double diameter)
        {
            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);
            _toolsDirectionary.Remove(diameterKey);
        }

        public string GetHoleCode(double diameter)
        {
            // An unknown diameter returns an empty string, not null.
            string result = string.Empty;

            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);

            if (_toolsDirectionary.ContainsKey(diameterKey))
            {
                result = _toolsDirectionary[diameterKey];
            }

            return result;
        }
    }
}
