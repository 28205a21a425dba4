namespace FeniceUtility.EntityClasses
{
	/// <summary>
	///   A shape point consists of coordinates and
	///   radius information
	/// </summary>
	public class FeniceShapePoint
	{
		/// <summary>
		///   X coordinate
		/// </summary>
		public double X { get; set; }

		/// <summary>
		///   Y coordinate
		/// </summary>
		public double Y { get; set; }

		/// <summary>
		///   Radius
		/// </summary>
		public double Radius { get; set; }
	}
}
