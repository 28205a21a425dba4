/*
 * The kind of notching tool a macro uses, or NotSet.
 */
namespace FeniceUtility
{
    public enum NotchingTool
    {
        NotSet,
        Triangular,
        Rectangular
    }
}
