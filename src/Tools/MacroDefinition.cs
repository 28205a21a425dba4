/*
 * Describes a notching macro: a two-letter name, a group code, the notching tool, its key
 * extremity parameters and its ends. The constructor validates name and group code before setting
 * any property, so an invalid definition throws ArgumentException and is never built.
 */
using System;
using System.Collections.Generic;
using FeniceUtility.Enums;
using System.Text.RegularExpressions;
using FeniceUtility.Interfaces;

namespace FeniceUtility.Tools
{
    public class MacroDefinition : IMacroDefinition
    {
        public string MacroName { get; private set; }
        public int GroupCode { get; private set; }
        public NotchingTool Tool { get; private set; }
        public List<MacroEnds> Ends { get; set; }
        public  List<string> KeyExtremetityParameters { get; set; }

        public MacroDefinition(string macroName, int groupCode, NotchingTool tool, List<string> keyParameters,  List<MacroEnds> ends)
        {
            ValidateMacroName(macroName, groupCode);

            MacroName = macroName;
            GroupCode = groupCode;
            Tool = tool;
            KeyExtremetityParameters = keyParameters;
            Ends = ends;
        }

        private static void ValidateMacroName(string macroName, int groupCode)
        {
            // A null name throws NullReferenceException here, before the pattern check.
            if (macroName.Length != 2)
            {
                throw new ArgumentException("Macro Name Invalid");
            }

            Regex regex = new Regex(@"^[A-Z]{2}$");

            if (!regex.IsMatch(macroName))
            {
                throw new ArgumentException("Macro Name Invalid");
            }

            // Together these checks reject every group code other than 1.
            if (groupCode <1 || groupCode >1)
            {
                throw new ArgumentException("Maximum Group Code Invalid");
            }
        }
    }
}
