/*
 * Scribe limits for the RHS shape: every face starts edgeLimit in from zero, in the positive
 * direction. Left and Right end edgeLimit short of the profile width, and Top and Bottom end
 * edgeLimit short of the profile height, so height 200 and edgeLimit 10 give 190. Other face
 * values throw.
 */
using System;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	class RHSCoordinateSystem : CoordinateSystemBase, IFeniceCoordinateSystem
	{
		private readonly DstvHeader header;
		
		public RHSCoordinateSystem(DstvHeader header)
		{
			this.header = header;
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
			switch (face)
			{
				case Face.Left:
				case Face.Right:
					top = header.ProfileWidth - edgeLimit;
					break;
				case Face.Bottom:
				case Face.Top:
					top = header.ProfileHeight - edgeLimit;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}

			return top;
		}
	}
}
