/*
 * Machine configuration: one ToolSet for each of the four faces, the position of the stationary
 * vice and the list of off-load codes.
 */
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using FeniceUtility.Helper; 
using System.Collections.Generic;

namespace FeniceUtility.Interfaces
{
    public interface IMachineParameters
    {
        ToolSet GetWebToolSet();
        ToolSet GetTopFlangeToolSet();
        ToolSet GetBottomFlangeToolSet();
        ToolSet GetRearWebToolSet();
        StationaryVice GetStationaryVicePosition();
        List<OffLoadCode> OffLoadCodes(); 
    }
}
