namespace FeniceUtility.EntityClasses
{
	/// <summary>
	///   This class abstracts the SCRIBE part of the FENICE file.
	///   The section of the file where it is to be written
	///   is at a higher level.
	/// </summary>
	public class FeniceScribePoints
	{
		/// <summary>
		/// One point of a scribe path in face coordinates.
		/// </summary>
		public double X { get; set; } // First point of operation

		public double Y { get; set; }
	}
}
