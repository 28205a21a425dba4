/*
 * The four faces. FeniceHole writes the face name right after "D".
 */
namespace FeniceUtility.Enums
{
    public enum FeniceFace
    {
        A,
        B,
        C,
        D
    }
}
