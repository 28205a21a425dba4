/*
 * Supplies fixed machine settings through four interfaces: one tool set per face (web C, top
 * flange A, bottom flange B, rear web D), the stationary vice on top, a 50-wide rectangular tool
 * and no rotating blade. It also returns empty lists of supported macros, macro definitions and
 * off-load codes.
 */
#region

using System.Collections.Generic;
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;
using FeniceUtility.Tools;

#endregion

namespace FeniceUtility
{
    public class MachineParameters : IMachineSetUp, IMachineParameters, IMacrosSupported, IMacrosTools
    {
        public ToolSet GetWebToolSet()
        {
            return new ToolSet(FeniceFace.C);
        }

        public ToolSet GetTopFlangeToolSet()
        {
            return new ToolSet(FeniceFace.A);
        }

        public ToolSet GetBottomFlangeToolSet()
        {
            return new ToolSet(FeniceFace.B);
        }

        public ToolSet GetRearWebToolSet()
        {
            return new ToolSet(FeniceFace.D);
        }

        public StationaryVice GetStationaryVicePosition()
        {
            return StationaryVice.Top;
        }

        public List<string> GetListOfMacrosSupported()
        {
            // With this empty list, CheckBarContainsOnlySupportedMacros rejects any bar holding at
            // least one macro, so CalculateSpaceBetweenDetails returns 0 for it.
            return new List<string>();
        }

        public double RectangularToolWidth()
        {
            // GetSpacingForMacro subtracts a rectangular macro's extremity value from this width,
            // e.g. 50 − 20 leaves a space of 30.
            return 50;
        }

        public bool HasRotatingBlade()
        {
            return false;
        }

        public List<MacroDefinition> Macros()
        {
            return new List<MacroDefinition>();
        }

        public List<OffLoadCode> OffLoadCodes()
        {
            return new List<OffLoadCode>();
        }
    }
}
