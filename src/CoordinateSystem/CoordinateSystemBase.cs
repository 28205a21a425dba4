/*
 * Gives the shared horizontal scribe limits: edgeTolerance in from zero, and length minus
 * edgeTolerance at the far end.
 */
using AC.StruCam;

namespace FeniceUtility.CoordinateSystem
{
	class CoordinateSystemBase
	{
		public double ScribeLeftLimit(Face face, double toolDiameter, double edgeTolerance)
		{
			return edgeTolerance;
		}

		public double ScribeRightLimit(Face face, double length, double toolDiameter, double edgeTolerance)
		{
			return length - edgeTolerance;
		}
	}
}
