/*
 * Gives the rectangular tool width and whether the machine has a rotating blade.
 */
namespace FeniceUtility.Tools
{
    public interface IMacrosTools
	{
        double RectangularToolWidth(); 
        bool HasRotatingBlade();
    }
}
