/*
 * Scribe limits for the UB shape, computed from the stored header, with every face in the positive
 * direction. Top and Bottom are bounded at both ends by the flange thickness, root radius, half
 * the tool diameter and edgeLimit. Left and Right return edgeLimit for both limits. Other face
 * values throw.
 */
using System;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	class UBShapeCoordinateSystem : CoordinateSystemBase, IFeniceCoordinateSystem
	{
		private readonly DstvHeader header;
		public UBShapeCoordinateSystem(DstvHeader header)
		{
			this.header = header;
		}

		public AxisDirection Direction(Face face)
		{
			return AxisDirection.PositiveDirection;
		}

		public double ScribeBottomLimit(Face face, double toolDiameter, double edgeLimit)
		{
			var bottom = 0.0;
			switch (face)
			{
				case Face.Bottom:
				case Face.Top:
					// Offset from the profile edge: flange 12, radius 10, tool 8 and edge 5 give
					// 12 + 10 + 4 + 5 = 31.
					bottom = header.FlangeThickness + header.RootRadius + 0.5 * toolDiameter + edgeLimit;
					break;
				case Face.Left:
				case Face.Right:
					bottom = edgeLimit;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}

			return bottom;
		}

		public double ScribeTopLimit(Face face, double toolDiameter, double edgeLimit)
		{
			var top = 0.0;
			switch (face)
			{
				case Face.Left:
				case Face.Right:
					top = edgeLimit;
					break;
				case Face.Bottom:
				case Face.Top:
					// The same offset is taken from the far side: height 300 with the values above
					// gives 300 - 31 = 269, so the usable band is 31 to 269.
					top = header.ProfileHeight - (header.FlangeThickness + header.RootRadius + 0.5 * toolDiameter + edgeLimit);
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}

			return top;
		}
	}
}
