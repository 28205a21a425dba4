using System.Collections.Generic;
using System.IO;
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;
using FeniceUtility.Tools;

namespace FeniceUtility.EntityClasses
{
	/// <summary>
	///   This class abstracts the SCRIBE part of the FENICE file.
	///   The section of the file where it is to be written
	///   is at a higher level.
	/// </summary>
	public class FeniceScribeData : IOutput
	{
		public FeniceFace Face { get; set; }

		public List<FeniceScribePoints> ScribePoints { get; set; }

		public ScribingTool ScribingTool { get; set; }

		public FeniceScribeData()
		{
			ScribePoints = new List<FeniceScribePoints>();
			ScribingTool = new ScribingTool();
		}



		/// <summary>
		/// Writes nothing unless there are at least two points. The first point becomes a LEAD line
		/// that carries the tool code, diameter and depth; the points after it become CUT lines on
		/// the same face.
		/// </summary>
		public  void Write(StreamWriter streamOutput, int numberOfDecimalPlaces)
		{
			if (this.ScribePoints.Count > 1)
			{
				// Write the start point with the scribing tool information
				var xValue = Format.DblToString(this.ScribePoints[0].X,0, ' ', numberOfDecimalPlaces);
				var yValue = Format.DblToString(this.ScribePoints[0].Y,0, ' ', numberOfDecimalPlaces);

				// Diameter and depth are written with default ToString, not with the decimal-place
				// formatting applied to X and Y.
				var leadStatement =
					$"[LEAD]   {this.ScribingTool.ToolCode} D{this.Face.ToString()}  X{xValue} Y{yValue} DN{this.ScribingTool.Diameter}  EC-{this.ScribingTool.Depth}";

				streamOutput.WriteLine(leadStatement);


				for (int index = 1; index < this.ScribePoints.Count; index++)
				{
					xValue = Format.DblToString(this.ScribePoints[index].X, 0, ' ', numberOfDecimalPlaces);
					yValue = Format.DblToString(this.ScribePoints[index].Y, 0, ' ', numberOfDecimalPlaces);

					var cutStatement =
						$"[CUT]   D{this.Face.ToString()} X{xValue} Y{yValue}";

					streamOutput.WriteLine(cutStatement);
				}
			}
		}
	}
}
