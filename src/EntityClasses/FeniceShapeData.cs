using System.Collections.Generic;
using System.IO;
using AC.StruCam;
using FeniceUtility.Interfaces;

namespace FeniceUtility.EntityClasses
{
	/// <summary>
	///   This class abstracts the SHAPE part of the FENICE file.
	///   The section of the file where it is to be written
	///   is at a higher level.
	/// </summary>
	public class FeniceShapeData
	{
		public FeniceShapeData()
		{
			ShapePoints = new List<FeniceShapePoint>();
		}

		public List<FeniceShapePoint> ShapePoints { get; set; }

		/// <summary>
		/// Writes nothing for an unknown mode or for fewer than three points. In Cut mode, the
		/// first point is written twice: once as LEAD and again as CUT.
		/// </summary>
		public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces, OutputMode mode)
		{
			// get the command keyword
			var pref = GetLabel(mode);
			if (string.IsNullOrEmpty(pref))
				return;

			if (ShapePoints.Count < 3)
				return;

			if (mode == OutputMode.Cut)
			{
				var startPoint_X_Value = Format.DblToString(ShapePoints[0].X,0, ' ', numberOfDecimalPlaces);
				var startPoint_Y_Value = Format.DblToString(ShapePoints[0].Y,0, ' ', numberOfDecimalPlaces);
				var startPoint_R_Value = Format.DblToString(ShapePoints[0].Radius,0, ' ', numberOfDecimalPlaces);

				var statement = $"[LEAD] X{startPoint_X_Value} Y{startPoint_Y_Value} R{startPoint_R_Value}";
				streamOutputFile.WriteLine(statement);
			}
			
			// Process/write each line
			foreach (var shapePoint in ShapePoints)
			{
				var xValue = Format.DblToString(shapePoint.X, 0, ' ', numberOfDecimalPlaces);
				var yValue = Format.DblToString(shapePoint.Y, 0, ' ',numberOfDecimalPlaces);
				var rValue = Format.DblToString(shapePoint.Radius, 0, ' ', numberOfDecimalPlaces);
				
				// Write to the file            
				var label = $"{pref} X{xValue} Y{yValue} R{rValue}";
				streamOutputFile.WriteLine(label);
			}
		}

		/// <summary>
		/// Maps the output mode to its line keyword. Any other mode gives an empty string, which
		/// callers treat as "do not write".
		/// </summary>
		private static string GetLabel(OutputMode mode)
		{
			var pref = string.Empty;
			switch (mode)
			{
				case OutputMode.Shape:
					pref = "[SHAPE]";
					break;
				case OutputMode.Cut:
					pref = "[CUT]";
					break;
				default:
					return pref;
			}

			return pref;
		}
	}
}
