/*
 * Gives each face's axis direction and its scribing limits on four sides, worked out from the tool
 * diameter and an edge allowance; the right limit also uses the length.
 */
using AC.StruCam;
using FeniceUtility.Enums;

namespace FeniceUtility.Interfaces
{
    public interface IFeniceCoordinateSystem
    {
        AxisDirection Direction(Face face);
        double ScribeBottomLimit(Face face, double toolDiameter, double edgeLimit);
        double ScribeTopLimit(Face face, double toolDiameter, double edgeLimit);
        double ScribeLeftLimit(Face face, double toolDiameter, double edgeTolerance);
        double ScribeRightLimit(Face face, double length, double toolDiameter, double edgeTolerance);
    }
}
