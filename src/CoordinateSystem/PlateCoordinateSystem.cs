/*
 * Scribe limits for plates: every face starts at edgeLimit and runs in the positive direction.
 * Only the Top face gets an upper limit, ProfileHeight minus edgeLimit (height 200 and edge 5 give
 * 195); every other face returns 0.
 */
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	class PlateCoordinateSystem : CoordinateSystemBase, IFeniceCoordinateSystem
	{
		private readonly DstvHeader _header;

		public PlateCoordinateSystem(DstvHeader header)
		{
			_header = header;
		}

		public AxisDirection Direction(Face face)
		{
			return AxisDirection.PositiveDirection;
		}

		public double ScribeBottomLimit(Face face, double toolDiameter, double edgeLimit)
		{
			return edgeLimit;
		}

		public double ScribeTopLimit(Face face, double toolDiameter, double edgeLimit)
		{
			var top = 0.0;
			if (face == Face.Top)
			{
				top = _header.ProfileHeight - edgeLimit;
			}
			return top;
		}
	}
}
