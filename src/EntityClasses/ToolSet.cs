/*
 * Groups the tools for one face: a dictionary wrapper that supplies hole tool codes, a scribing
 * tool and a scribe flag that starts false. GetToolCode passes the diameter straight to the
 * wrapper.
 */
using FeniceUtility.Enums;
using FeniceUtility.Tools;

using FeniceUtility.Helper;

namespace FeniceUtility.EntityClasses
{
    public class ToolSet
	{
		public bool HasScribeTool = false;
        public ToolDictionaryWrapper tools { get; set; }
		public FeniceFace Face { get; set; }
		public ScribingTool ScribingTool { get; set; }

		public ToolSet(FeniceFace face)
		{
			Face = face;
			tools = new ToolDictionaryWrapper();
			ScribingTool = new ScribingTool();
		}

		public string GetToolCode(double diameter)
		{
			return tools.GetHoleCode(diameter);
		}
	}
}
