/*
 * Full machine setup: machine parameters, supported macros and macro tool queries, plus the macro
 * definitions.
 */
using FeniceUtility.Tools;
using System.Collections.Generic;

namespace FeniceUtility.Interfaces
{
    public interface IMachineSetUp : IMachineParameters, IMacrosSupported, IMacrosTools
    {
        List<MacroDefinition> Macros();
    }
}
