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
        private readonly Dictionary<int, string> _toolsDictionary;

        private const int MULTIPLIER = 1000;

        public ToolDictionaryWrapper()
        {
            _toolsDictionary = new Dictionary<int, string>();
        }

        public void Add(double diameter, string toolCode)
        {
            // The key is rounded, so 17.9999 still matches 18. Adding the same key twice throws.
            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);

            _toolsDictionary.Add(diameterKey, toolCode);
        }

        public void Delete(double diameter)
        {
            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);
            _toolsDictionary.Remove(diameterKey);
        }

        public string GetHoleCode(double diameter)
        {
            // An unknown diameter returns an empty string, not null.
            string result = string.Empty;

            int diameterKey = (int)Math.Round(MULTIPLIER * diameter);

            if (_toolsDictionary.ContainsKey(diameterKey))
            {
                result = _toolsDictionary[diameterKey];
            }

            return result;
        }
    }
}
