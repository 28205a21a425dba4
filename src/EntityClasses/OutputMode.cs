/*
 * Names the two output modes, shape and cut.
 */
namespace FeniceUtility.EntityClasses
{
    public enum OutputMode
    {
        Shape,
        Cut
    }
}
