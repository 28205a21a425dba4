/*
 * A macro's name, group code and notching tool, with its list of extremity key parameters.
 */
using System.Collections.Generic;

namespace FeniceUtility.Interfaces
{
    public interface IMacroDefinition
    {
        string MacroName { get; }
        int GroupCode { get; }
        NotchingTool Tool { get; }
        List<string> KeyExtremetityParameters { get; set; }
    }
}
