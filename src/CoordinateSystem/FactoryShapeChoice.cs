using AC.DSTV;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;

namespace FeniceUtility.CoordinateSystem
{
	public static class FactoryShapeChoice
	{
		/// <summary>
		/// Picks the coordinate system by DSTV shape code. Returns null for any other shape, so
		/// callers must check for null.
		/// </summary>
		public static IFeniceCoordinateSystem GetShapeObject(DstvHeader header)
		{
			IFeniceCoordinateSystem shape = null;

			if (header.Shape == DstvUtility.Shape.I) // UBShape
			{
				shape = new UBShapeCoordinateSystem(header);
			}
			else if (header.Shape == DstvUtility.Shape.U)  // RSHape
			{
				shape = new RSACoordinateSystem(header);
			}
			else if (header.Shape == DstvUtility.Shape.PLATE)  // Plate
			{
				shape = new PlateCoordinateSystem(header);
			}
			else if (header.Shape == DstvUtility.Shape.E)  // PFCShape
			{
				shape = new PFCCoordinateSystem(header);
			}
			else if (header.Shape == DstvUtility.Shape.T)  // RHSShape
			{
				shape = new RHSCoordinateSystem(header);
			}
			return shape;
		}
	}
}
