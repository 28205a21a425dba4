/*
 * Fixed macro tool settings: a rectangular tool width of 50.00, and HasRotatingBlade returns true
 * on every call.
 */
namespace FeniceUtility.Tools
{
    public class MacroTools : IMacrosTools
    {
        public double RectangularToolWidth()
        {
            return 50.00;
        }

        public bool HasRotatingBlade()
        {
            return true;
        }
    }
}
