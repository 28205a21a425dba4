/*
 * Positive or negative axis direction, as the coordinate system returns for each face.
 */
namespace FeniceUtility.Enums
{
    public enum AxisDirection
    {
        PositiveDirection,
        NegativeDirection
    }
}
