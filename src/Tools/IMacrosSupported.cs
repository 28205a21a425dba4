/*
 * Returns the macros a machine supports as a list of strings.
 */
using System.Collections.Generic;

namespace FeniceUtility.Tools
{
    public interface IMacrosSupported
    {
        List<string> GetListOfMacrosSupported();
    }
}
