/*
 * Supplies the fixed list of six supported macro codes; each call builds a new list, so a caller
 * changing it affects no other caller.
 */
using System.Collections.Generic;

namespace FeniceUtility.Tools
{
    internal class MacrosSupported : IMacrosSupported
    {
        public List<string> GetListOfMacrosSupported()
        {
            return new List<string>
            {
                "NLI01",
                "NLF01",
                "NRI01",
                "NRF01",
                "NDI01",
                "NDF01"
            };
        }
    }
}
