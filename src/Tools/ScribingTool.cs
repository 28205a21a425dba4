/*
 * Scribing tool settings, set by default to code TS68, diameter 65 and depth 1.5, all changeable
 * afterwards.
 */
namespace FeniceUtility.Tools
{
    public class ScribingTool
    {
        public string ToolCode {get; set;}
        public double Diameter {get; set;}
        public double Depth {get;set;}

        public ScribingTool()
        {
            ToolCode = "TS68";
            Diameter = 65;
            Depth = 1.5;
        }
    }
}
