/*
 * Holds one bar's header and piece list, both created empty so callers can fill them directly.
 */
using System.Collections.Generic;

namespace FeniceUtility.EntityClasses
{
	public class Bar
	{
		public Bar()
		{
			BarHeader = new BarHeader();
			Pieces = new List<PieceBarData>();
		}

		public BarHeader BarHeader { get; set; }
		public List<PieceBarData> Pieces { get; set; }
	}
}
