using System.Collections.Generic;

namespace FeniceUtility.EntityClasses
{
	/// <summary>
	///   This class abstracts the Fenice contants that we need to manage in order to be able to
	///   build the Fenice main file.
	///   The Fenice main files aggregates information from the sub-files produced by the
	///   dedicated oprators
	/// </summary>
	public class FeniceData
	{
		/// <summary>
		/// Starts with empty members so that callers can fill them in without null checks.
		/// </summary>
		public FeniceData()
		{
			Bar = new Bar();
			Pieces = new List<FenicePiece>();
			Material = new Material();
			Profile = new FeniceProfile();
		}
		public Bar Bar { get; set; }
		public List<FenicePiece> Pieces { get; set; }
		public Material Material { get; set; }
		public FeniceProfile Profile { get; set; }
	}
}
