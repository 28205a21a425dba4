/*
 * Which vice stays fixed, top or bottom, as the machine parameters report it.
 */
namespace FeniceUtility.Enums
{
    public enum StationaryVice
    {
        Top,
        Bottom
    }
}
