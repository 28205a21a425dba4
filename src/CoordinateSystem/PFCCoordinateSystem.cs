/*
 * Supplies the vertical scribe limits for each face of the PFC shape, taken from the stored DSTV
 * header, and uses the positive axis direction on every face. Bottom, Left and Right start at
 * edgeLimit. The Top face yields 0 for both limits, and any other face value throws
 * ArgumentOutOfRangeException.
 */
using System;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	class PFCCoordinateSystem : CoordinateSystemBase, IFeniceCoordinateSystem
	{
		private readonly DstvHeader _header;
		public PFCCoordinateSystem(DstvHeader header)
		{
			_header = header;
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
				case Face.Left:
				case Face.Right:
					bottom = edgeLimit;
					break;
				case Face.Top:
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}
			return bottom;
		}
		/// <summary>
		/// Left and Right end edgeLimit short of the profile width, and Bottom ends edgeLimit short
		/// of the profile height. For example, width 100 and edgeLimit 5 give 95.
		/// </summary>
		public double ScribeTopLimit(Face face, double toolDiameter, double edgeLimit)
		{
			var top = 0.0;
			switch (face)
			{
				case Face.Right:
					top = _header.ProfileWidth - edgeLimit;
					break;
				case Face.Left:
					top = _header.ProfileWidth - edgeLimit;
					break;
				case Face.Bottom:
					top = _header.ProfileHeight - edgeLimit;
					break;
				case Face.Top:
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}
			return top;
		}
	}
}
