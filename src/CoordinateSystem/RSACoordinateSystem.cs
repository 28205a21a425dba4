/*
 * Scribe limits and axis directions for the RSA shape, computed from the stored DSTV header. Only
 * the Right and Bottom faces get a nonzero range. Left and Top return 0 for both limits. The
 * Bottom face runs in the negative direction and the other faces run in the positive one.
 * Undefined face values throw ArgumentOutOfRangeException.
 */
using System;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	class RSACoordinateSystem : CoordinateSystemBase, IFeniceCoordinateSystem
	{
		private readonly DstvHeader _header;

		public RSACoordinateSystem(DstvHeader header)
		{
			this._header = header;
		}

		public AxisDirection Direction(Face face)
		{
			var direction = AxisDirection.PositiveDirection;
			switch (face)
			{
				case Face.Left:
				case Face.Top:
					break;
				case Face.Bottom:
					direction = AxisDirection.NegativeDirection;
					break;
				case Face.Right:
					direction = AxisDirection.PositiveDirection;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}

			return direction;
		}

		public double ScribeBottomLimit(Face face, double toolDiameter, double edgeLimit)
		{
			var bottom = 0.0;
			switch (face)
			{
				case Face.Right:
					// The Right face starts beyond the web thickness, the root radius and half the
					// tool diameter, plus edgeLimit. For example, web 10, radius 12, tool 8 and
					// edge 5 give 10 + 12 + 4 + 5 = 31.
					bottom = _header.WebThickness + _header.RootRadius + 0.5 * toolDiameter + edgeLimit;
					break;
				case Face.Bottom:
					bottom = edgeLimit;
					break;
				case Face.Left:
				case Face.Top:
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
				case Face.Right:
					top = _header.ProfileWidth - edgeLimit;
					break;
				case Face.Bottom:
					// The Bottom face ends below the profile height by the flange thickness, root
					// radius, half the tool and edgeLimit. For example, height 150, flange 9,
					// radius 12, tool 8 and edge 5 give 150 - 9 - 12 - 4 - 5 = 120.
					top = _header.ProfileHeight -  _header.FlangeThickness - _header.RootRadius - 0.5 * toolDiameter - edgeLimit;
					break;
				case Face.Left:
				case Face.Top:
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(face), face, null);
			}

			return top;
		}
	}
}
