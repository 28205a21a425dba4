/*
 * Clips a DSTV scribe polyline against a straight cut line, x = CutValue or y = CutValue, and
 * keeps the part on one side. TrimScribe walks the polyline segment by segment and asks Intersect
 * where each segment meets the line. It records every kept piece as a start/end pair in one flat
 * list. MoveTrimmedScribePointsToScribeContours then chains the pairs whose ends meet into
 * separate contours, so a polyline that crosses the line several times comes back as several
 * pieces. Every output contour keeps the input face.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AC.DSTV;
using AC.StruCam;

namespace FeniceUtility.Scribing
{
	public class TrimDstvScribeContour
	{
		/// <summary>
		/// Returns one contour for each continuous kept run. The list is empty when nothing is kept
		/// or the contour has a single point. A contour with no points throws on the first index.
		/// Segments lying on the cut line, within 0.001, are kept whichever side is chosen.
		/// </summary>
		public static List<DstvScribeContour> TrimScribe(TrimScribeParams trimScribeParams, DstvScribeContour contour, DstvUtility.Shape shape)
		{
			var scribeContours = new List<DstvScribeContour>();
			var direction      = trimScribeParams.Direction;

			// Collects kept segments as consecutive point pairs at indexes 2k and 2k+1; they are
			// not yet joined.
			var trimmedScribeContour = new DstvScribeContour(DstvScribeContour.MarkType.X)
			{
				Face = contour.Face
			};

			var startPoint    = contour.MarkPoint[0];
			var startAxisPos = trimScribeParams.CoordinateAxis == CoordinateAxis.XAxis ? startPoint.X : startPoint.Y;
			for (var i = 1; i < contour.MarkPoint.Count; i++)
			{
				var endPoint    = contour.MarkPoint[i];
				var endAxisPos = trimScribeParams.CoordinateAxis == CoordinateAxis.XAxis ? endPoint.X : endPoint.Y;

				var intersectionResult = TrimDstvScribeContour.Intersect(trimScribeParams.CoordinateAxis, trimScribeParams.CutValue, startPoint, endPoint);
				switch (intersectionResult.InterSection)
				{
					case InterSectionResult.InterSectionType.WholeLine:
						trimmedScribeContour.MarkPoint.Add(startPoint);
						trimmedScribeContour.MarkPoint.Add(endPoint);
						break;
					case InterSectionResult.InterSectionType.IntersectionFound:
						double                 otherAxisPos;
						DstvScribePoint intersectionPoint;
						if (trimScribeParams.CoordinateAxis == CoordinateAxis.XAxis)
						{
							// Interpolates the other coordinate at parameter t. For example, cut x
							// = 100 on (50,0)-(150,20) gives t = 0.5 and y = 10, so the point is
							// (100,10).
							otherAxisPos        = startPoint.Y + (endPoint.Y - startPoint.Y) * intersectionResult.IntersectionParameter;
							intersectionPoint = new DstvScribePoint(contour.Face, trimScribeParams.CutValue, otherAxisPos);
						}
						else
						{
							otherAxisPos        = startPoint.X + (endPoint.X - startPoint.X) * intersectionResult.IntersectionParameter;
							intersectionPoint = new DstvScribePoint(contour.Face, otherAxisPos, trimScribeParams.CutValue);
						}

						// The segment's direction decides which half lies on the kept side, so a
						// segment starting on the cut keeps its length. One that only ends on the
						// cut yields a zero-length pair there.
						if (direction == Direction.GreaterThan)
						{
							// In that example, GreaterThan keeps (100,10)-(150,20) because the
							// segment rises along the axis.
							if (startAxisPos < endAxisPos)
							{
								trimmedScribeContour.MarkPoint.Add(intersectionPoint);
								trimmedScribeContour.MarkPoint.Add(endPoint);
							}
							else
							{
								trimmedScribeContour.MarkPoint.Add(startPoint);
								trimmedScribeContour.MarkPoint.Add(intersectionPoint);
							}
						}
						else
						{
							if (startAxisPos > endAxisPos)
							{
								trimmedScribeContour.MarkPoint.Add(intersectionPoint);
								trimmedScribeContour.MarkPoint.Add(endPoint);
							}
							else
							{
								trimmedScribeContour.MarkPoint.Add(startPoint);
								trimmedScribeContour.MarkPoint.Add(intersectionPoint);
							}
						}

						break;
					case InterSectionResult.InterSectionType.NoIntersection:
						// Intersect reports a miss only when the whole segment lies strictly on
						// one side of the cut, so comparing the lower end with the cut settles
						// both points.
						if (direction == Direction.GreaterThan)
						{
							if (Math.Min(startAxisPos, endAxisPos) > trimScribeParams.CutValue)
							{
								trimmedScribeContour.MarkPoint.Add(startPoint);
								trimmedScribeContour.MarkPoint.Add(endPoint);
							}
						}
						else
						{
							if (Math.Min(startAxisPos, endAxisPos) < trimScribeParams.CutValue)
							{
								trimmedScribeContour.MarkPoint.Add(startPoint);
								trimmedScribeContour.MarkPoint.Add(endPoint);
							}
						}

						break;
				}

				startPoint    = endPoint;
				startAxisPos = endAxisPos;
			}

			// Grouping reads the first pair without checking, so it runs only when at least one
			// segment was kept.
			if (trimmedScribeContour.MarkPoint.Count > 0)
			{
				scribeContours.AddRange(MoveTrimmedScribePointsToScribeContours(contour, trimmedScribeContour));
			}

			return scribeContours;
		}

		/// <summary>
		/// Chains the flat pairs into polylines. When a pair starts within 0.001 in both X and Y of
		/// where the previous pair ended, only its end point is appended; otherwise the current
		/// contour is closed and a new one starts. For example, pairs A-B, B-C and D-E become
		/// contours A-B-C and D-E.
		/// </summary>
		private static List<DstvScribeContour> MoveTrimmedScribePointsToScribeContours(DstvScribeContour contour, DstvScribeContour intersectionContour)
		{
			var               scribeContours = new List<DstvScribeContour>();
			DstvScribeContour scribeContour  = new DstvScribeContour(DstvScribeContour.MarkType.X) { Face = contour.Face };
			scribeContour.MarkPoint.Add(intersectionContour.MarkPoint[0]);
			scribeContour.MarkPoint.Add(intersectionContour.MarkPoint[1]);
			// Number of kept segments; the point count is even because each kept segment adds two
			// points.
			var range = intersectionContour.MarkPoint.Count / 2;

			if (range == 1)
			{
				if (scribeContour.MarkPoint.Count > 1)
				{
					scribeContours.Add(scribeContour);
				}
			}
			else
			{
				for (int index = 0; index < range - 1; index++)
				{
					var previousOddIndex = 2 * index + 1;
					var currentEvenIndex = 2 * (index + 1);
					if (Math.Abs(intersectionContour.MarkPoint[previousOddIndex].X - intersectionContour.MarkPoint[currentEvenIndex].X) < 0.001 && Math.Abs(intersectionContour.MarkPoint[previousOddIndex].Y - intersectionContour.MarkPoint[currentEvenIndex].Y) < 0.001)
					{
						scribeContour.MarkPoint.Add(intersectionContour.MarkPoint[currentEvenIndex + 1]);
					}
					else
					{
						scribeContours.Add(scribeContour);
						scribeContour = new DstvScribeContour(DstvScribeContour.MarkType.X) { Face = contour.Face };
						scribeContour.MarkPoint.Add(intersectionContour.MarkPoint[currentEvenIndex]);
						scribeContour.MarkPoint.Add(intersectionContour.MarkPoint[currentEvenIndex + 1]);
					}

					// The last contour is added on the final pass, because no later gap would
					// close it.
					if (index == range - 2 && scribeContour.MarkPoint.Count > 1)
					{
						scribeContours.Add(scribeContour);
					}
				}
			}

			return scribeContours;
		}

		/// <summary>
		/// Classifies where the segment meets the line axis = intersectionValue. On a hit it
		/// returns t, which runs from 0 at the start to 1 at the end. A segment that changes less
		/// than 0.001 along the axis is treated as parallel, so the division below never meets a
		/// near-zero divisor.
		/// </summary>
		private static InterSectionResult Intersect(CoordinateAxis coordinate, double intersectionValue, DstvScribePoint startPoint, DstvScribePoint endPoint)
		{
			var result = new InterSectionResult
			{
				IntersectionParameter = double.MaxValue,
				InterSection = InterSectionResult.InterSectionType.NoIntersection
			};

			double startAxisPos = (coordinate == CoordinateAxis.XAxis) ? startPoint.X : startPoint.Y;
			double endAxisPos   = (coordinate == CoordinateAxis.XAxis) ? endPoint.X : endPoint.Y;

			// line parallel to axis
			if (Math.Abs(endAxisPos - startAxisPos) < 0.001)
			{
				double corAxisPos = startAxisPos;
				if (Math.Abs(corAxisPos - intersectionValue) < 0.001)
				{
					result.InterSection = InterSectionResult.InterSectionType.WholeLine;
					return result;
				}

				if (intersectionValue < corAxisPos || intersectionValue > corAxisPos)
				{
					result.InterSection = InterSectionResult.InterSectionType.NoIntersection;
					return result;
				}
			}

			// line not parallel to axis
			var rangeStart               = Math.Min(startAxisPos, endAxisPos);
			var rangeEnd                 = Math.Max(startAxisPos, endAxisPos);
			// A cut beyond either end of the segment is a miss. A cut exactly at an end is a hit
			// with t of 0 or 1.
			if (intersectionValue < rangeStart || intersectionValue > rangeEnd)
			{
				result.InterSection = InterSectionResult.InterSectionType.NoIntersection;
				return result;
			}

			// For example, start 50, end 150 and value 100 give t = 50 / 100 = 0.5.
			var interSectionParameter = (intersectionValue - startAxisPos) / (endAxisPos - startAxisPos);
			if (interSectionParameter < 0.0 || interSectionParameter > 1.0)
			{
				result.InterSection = InterSectionResult.InterSectionType.NoIntersection;
			}
			else
			{
				result.InterSection = InterSectionResult.InterSectionType.IntersectionFound;
				result.IntersectionParameter = interSectionParameter;
			}

			return result;
		}

		public enum CoordinateAxis
		{
			XAxis = 0,
			YAxis,
		}

		/// <summary>
		/// Selects the side to keep: GreaterThan keeps coordinates above CutValue, and LestThan
		/// keeps those below it.
		/// </summary>
		public enum Direction
		{
			GreaterThan = 0,
			LestThan
		}

		/// <summary>
		/// Immutable description of one trim: the cut value, the axis it is measured on and the
		/// side to keep.
		/// </summary>
		public class TrimScribeParams
		{
			private readonly double    cutValue;
			private readonly CoordinateAxis coordinateAxis;
			private readonly Direction direction;

			public TrimScribeParams(double cutValue, CoordinateAxis coordinateAxis, Direction direction)
			{
				this.cutValue       = cutValue;
				this.coordinateAxis = coordinateAxis;
				this.direction      = direction;
			}

			public double CutValue
			{
				get { return cutValue; }
			}

			public CoordinateAxis CoordinateAxis
			{
				get { return coordinateAxis; }
			}

			public Direction Direction
			{
				get { return direction; }
			}
		}
	}
}
