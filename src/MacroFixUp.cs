/*
 * Works out how much space to leave between details cut from one bar, driven by the macros each
 * piece carries. A macro is matched by its prefix against a list of MacroDefinition entries. The
 * entry's Tool and KeyExtremetityParameters decide what each macro contributes: triangular tools
 * give their extremity values directly, rectangular tools give the tool width minus each value.
 * CalculateSpaceBetweenDetails first checks every macro name against the supported list, returning
 * 0 on any miss. Otherwise it keeps the largest contribution over all macros. Other helpers
 * compare the final-end macro of one piece with the initial-end macro of the next.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using FeniceUtility.EntityClasses;
using FeniceUtility.Interfaces;
using FeniceUtility.Tools;

#endregion

namespace FeniceUtility
{
    internal static class MacroFixUp
    {
        /// <summary>
        /// Tolerance for treating two parameter values as equal, e.g. 12.0004 and 12.0 count as the
        /// same.
        /// </summary>
        private static double TOLD3 = 0.001;

        /// <summary>
        ///     This function ensures that the user has only used supported macros.
        /// </summary>
        internal static bool CheckBarContainsOnlySupportedMacros(FeniceData feniceData,
            IMacrosSupported macrosSupported)
        {
            // Matching uses the full macro name with List.Contains, which is exact and
            // case-sensitive. The scan stops at the first unsupported macro, and a bar with no
            // macros passes.
            List<string> listMacros = macrosSupported.GetListOfMacrosSupported();

            foreach (FenicePiece fenicePiece in feniceData.Pieces)
            {
                foreach (FeniceMacro macro in fenicePiece.Macros)
                {
                    if (!listMacros.Contains(macro._MacroName))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal static bool CheckBarContainsOnlySupportedMacros(FeniceData feniceData,
            IMachineSetUp machineSetup)
        {
            // Same check as the overload above, with the supported list taken from the machine
            // setup instead.
            List<string> listMacros = machineSetup.GetListOfMacrosSupported();

            foreach (FenicePiece fenicePiece in feniceData.Pieces)
            {
                foreach (FeniceMacro macro in fenicePiece.Macros)
                {
                    if (!listMacros.Contains(macro._MacroName))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal static bool FixUpMacrosOfSameType(FeniceData feniceData, List<MacroDefinition> macroDefinitions)
        {
            // Check to make sure there are more than one pieces
            if (feniceData.Pieces.Count > 1)
            {
                // Only the first two pieces are examined: the Final-end macro of piece 0 against
                // the Initial-end macro of piece 1, and only when both exist and share a prefix.
                FeniceMacro firstMacro = GetRightSideMacro(feniceData.Pieces[0]);
                FeniceMacro secondMacro = GetLeftSideMacro(feniceData.Pieces[1]);

                if (firstMacro != null && secondMacro != null && firstMacro.MacroPreFix.Equals(secondMacro.MacroPreFix))
                {
                    NotchingTool firstMacroNotchingTool = GetMacroToolType(firstMacro, macroDefinitions);
                    NotchingTool secondMacroNotchingTool = GetMacroToolType(secondMacro, macroDefinitions);
                    if (firstMacroNotchingTool == NotchingTool.Triangular &&
                        secondMacroNotchingTool == NotchingTool.Triangular)
                    {
                        List<double> extremeParametersOnFinalSideOfFirstPiece =
                            GetExtremeParameterValues(firstMacro, macroDefinitions);
                        List<double> extremeParametersOnInitialSideOfSecondPiece =
                            GetExtremeParameterValues(secondMacro, macroDefinitions);
                        // Equal, non-empty lists are required before AllParametersAreTheSame runs,
                        // because it reads index 0 and would throw on an empty list.
                        if (extremeParametersOnFinalSideOfFirstPiece.Count ==
                            extremeParametersOnInitialSideOfSecondPiece.Count &&
                            extremeParametersOnInitialSideOfSecondPiece.Count > 0)
                        {
                            if (AllParametersAreTheSame(extremeParametersOnInitialSideOfSecondPiece,
                                extremeParametersOnFinalSideOfFirstPiece))
                            {
                                double firstParameterOnFirstPiece =
                                    extremeParametersOnFinalSideOfFirstPiece.FirstOrDefault();
                                double firstParameterOnSecondPiece =
                                    extremeParametersOnInitialSideOfSecondPiece.FirstOrDefault();

                                if (!(Math.Abs(firstParameterOnFirstPiece - firstParameterOnSecondPiece) < TOLD3))
                                {
                                }
                            }
                        }
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Works out the gap needed between two adjacent end macros; it is nonzero only when each
        /// macro present resolves to a triangular tool. A missing (null) macro does not block it.
        /// </summary>
        internal static double CalculationOfInitialSpacingBetweenTwoMacros(FeniceMacro leftHandSideMacro,
            FeniceMacro rightHandSideMacro, List<MacroDefinition> macroDefinitions)
        {
            double spaceInitialMacro = 0.0;

            // GetMacroToolType tolerates a null macro and returns NotSet, so these lookups can run
            // before the null checks below.
            NotchingTool firstMacroNotchingTool = GetMacroToolType(leftHandSideMacro, macroDefinitions);
            NotchingTool secondMacroNotchingTool = GetMacroToolType(rightHandSideMacro, macroDefinitions);

            // Either side may be missing, but any side that is present must resolve to a
            // triangular tool; a rectangular or unknown tool leaves the gap at 0.
            if ((leftHandSideMacro == null || firstMacroNotchingTool == NotchingTool.Triangular) &&
                (rightHandSideMacro == null || secondMacroNotchingTool == NotchingTool.Triangular))
            {
                // With one side missing, the other side's largest extremity value is the gap.
                if (leftHandSideMacro == null || rightHandSideMacro == null)
                {
                    // For example, a left macro with extremity values 10 and 25 and no right macro
                    // gives 25. A macro none of whose keys are present yields double.MinValue from
                    // GetLargestExtremeParameter, which never beats 0.
                    if (leftHandSideMacro != null)
                    {
                        double largestParameter = GetLargestExtremeParameter(macroDefinitions, leftHandSideMacro);
                        if (largestParameter > spaceInitialMacro)
                        {
                            spaceInitialMacro = largestParameter;
                        }
                    }

                    if (rightHandSideMacro != null)
                    {
                        double largestParameter = GetLargestExtremeParameter(macroDefinitions, rightHandSideMacro);
                        if (largestParameter > spaceInitialMacro)
                        {
                            spaceInitialMacro = largestParameter;
                        }
                    }
                }
                else
                {
                    List<double> extremeParametersOnFinalSideOfFirstPiece =
                        GetExtremeParameterValues(leftHandSideMacro, macroDefinitions);
                    List<double> extremeParametersOnInitialSideOfSecondPiece =
                        GetExtremeParameterValues(rightHandSideMacro, macroDefinitions);

                    // Lists of different lengths, or two empty lists, cannot be compared pairwise,
                    // so the gap is 0.
                    if (extremeParametersOnFinalSideOfFirstPiece.Count !=
                        extremeParametersOnInitialSideOfSecondPiece.Count ||
                        extremeParametersOnInitialSideOfSecondPiece.Count <= 0)
                    {
                        return 0.0;
                    }

                    if (!AllParametersAreTheSame(extremeParametersOnInitialSideOfSecondPiece,
                        extremeParametersOnFinalSideOfFirstPiece))
                    {
                        // Reached when either side's values differ among themselves. For example,
                        // left {10, 20} and right {15, 15} gives 20, the largest value on either
                        // side.
                        double emptySpace1 = extremeParametersOnFinalSideOfFirstPiece.Max();
                        double emptySpace2 = extremeParametersOnInitialSideOfSecondPiece.Max();
                        return Math.Max(emptySpace1, emptySpace2);
                    }
                    else
                    {
                        // Both sides are uniform here. Equal values within TOLD3, e.g. {12, 12}
                        // and {12, 12}, give 0. Different ones, e.g. {12, 12} and {18, 18}, give
                        // the larger, 18.
                        double leftHandSideParameter = GetLargestExtremeParameter(macroDefinitions, leftHandSideMacro);
                        double rightHandSideParameter =
                            GetLargestExtremeParameter(macroDefinitions, rightHandSideMacro);

                        if (Math.Abs(leftHandSideParameter - rightHandSideParameter) < TOLD3)
                        {
                            spaceInitialMacro = 0.0;
                        }
                        else
                        {
                            spaceInitialMacro = Math.Max(leftHandSideParameter, rightHandSideParameter);
                        }
                    }
                }
            }

            return spaceInitialMacro;
        }


        internal static bool CalculationOfInitialSpacing(FeniceData feniceData, List<MacroDefinition> macroDefinitions)
        {
            double spaceInitialMacro = 0.0;

            // Check to make sure there are more than one pieces
            if (feniceData.Pieces.Count > 1)
            {
                FeniceMacro firstMacro = GetRightSideMacro(feniceData.Pieces[0]);
                FeniceMacro secondMacro = GetLeftSideMacro(feniceData.Pieces[1]);

                // With only one end macro present, spaceInitialMacro becomes that macro's largest
                // extremity value, as in the pairwise method. Here no tool-type check is made
                // first.
                if (firstMacro == null || secondMacro == null)
                {
                    if (firstMacro != null)
                    {
                        double largestParameter = GetLargestExtremeParameter(macroDefinitions, firstMacro);
                        if (largestParameter > spaceInitialMacro)
                        {
                            spaceInitialMacro = largestParameter;
                        }
                    }

                    if (secondMacro != null)
                    {
                        double largestParameter = GetLargestExtremeParameter(macroDefinitions, secondMacro);
                        if (largestParameter > spaceInitialMacro)
                        {
                            spaceInitialMacro = largestParameter;
                        }
                    }
                }


                if (firstMacro != null && secondMacro != null && firstMacro.MacroPreFix.Equals(secondMacro.MacroPreFix))
                {
                    NotchingTool firstMacroNotchingTool = GetMacroToolType(firstMacro, macroDefinitions);
                    NotchingTool secondMacroNotchingTool = GetMacroToolType(secondMacro, macroDefinitions);
                    if (firstMacroNotchingTool == NotchingTool.Triangular &&
                        secondMacroNotchingTool == NotchingTool.Triangular)
                    {
                        List<double> extremeParametersOnFinalSideOfFirstPiece =
                            GetExtremeParameterValues(firstMacro, macroDefinitions);
                        List<double> extremeParametersOnInitialSideOfSecondPiece =
                            GetExtremeParameterValues(secondMacro, macroDefinitions);
                        if (extremeParametersOnFinalSideOfFirstPiece.Count ==
                            extremeParametersOnInitialSideOfSecondPiece.Count &&
                            extremeParametersOnInitialSideOfSecondPiece.Count > 0)
                        {
                            if (AllParametersAreTheSame(extremeParametersOnInitialSideOfSecondPiece,
                                extremeParametersOnFinalSideOfFirstPiece))
                            {
                                double firstParameterOnFirstPiece =
                                    extremeParametersOnFinalSideOfFirstPiece.FirstOrDefault();
                                double firstParameterOnSecondPiece =
                                    extremeParametersOnInitialSideOfSecondPiece.FirstOrDefault();

                                if (!(Math.Abs(firstParameterOnFirstPiece - firstParameterOnSecondPiece) < TOLD3))
                                {
                                    if (firstParameterOnFirstPiece > firstParameterOnSecondPiece)
                                    {
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True only when each list is uniform on its own; the two lists are never compared with
        /// each other, so {5, 5} and {9, 9} pass.
        /// </summary>
        private static bool AllParametersAreTheSame(List<double> extremeParametersOnInitialSideOfSecondPiece,
            List<double> extremeParametersOnFinalSideOfFirstPiece)
        {
            if (!AllParametersAreTheSame(extremeParametersOnFinalSideOfFirstPiece))
            {
                return false;
            }

            return AllParametersAreTheSame(extremeParametersOnInitialSideOfSecondPiece);
        }

        private static bool AllParametersAreTheSame(List<double> parameters)
        {
            // Every entry is compared with the first within TOLD3. An empty list throws here, and
            // a single entry counts as uniform.
            double firstParameter = parameters[0];
            bool sameParameters = true;
            for (int i = 1; i < parameters.Count; i++)
            {
                if (Math.Abs(firstParameter - parameters[i]) > TOLD3)
                {
                    sameParameters = false;
                }
            }

            return sameParameters;
        }

        /// <summary>
        /// Looks up the definition by the macro prefix; SingleOrDefault throws if two definitions
        /// share a name, and an unknown prefix or a null macro gives NotSet.
        /// </summary>
        private static NotchingTool GetMacroToolType(FeniceMacro macro,
            List<MacroDefinition> macroDefinitions)
        {
            NotchingTool macroNotchingTool = NotchingTool.NotSet;
            string macroNameToLookFor = macro?.MacroPreFix;
            MacroDefinition macroStored =
                macroDefinitions.SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                macroNotchingTool = macroStored.Tool;
            }

            return macroNotchingTool;
        }


        /// <summary>
        /// Values follow the order of the definition's KeyExtremetityParameters and skip keys the
        /// macro lacks, so two macros can give lists of different lengths. An unknown prefix gives
        /// an empty list, and the macro must not be null.
        /// </summary>
        private static List<double> GetExtremeParameterValues(FeniceMacro macro,
            List<MacroDefinition> macroDefinitions)
        {
            List<double> extremeParameters = new List<double>();

            string macroNameToLookFor = macro.MacroPreFix;
            MacroDefinition macroStored =
                macroDefinitions.SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                foreach (string extremeParameterKey in macroStored.KeyExtremetityParameters)
                {
                    if (macro._NumericParameters.TryGetValue(extremeParameterKey,
                        out double extremeValue))
                    {
                        extremeParameters.Add(extremeValue);
                    }
                }
            }

            return extremeParameters;
        }

        private static double GetLargestExtremeParameter(
            List<MacroDefinition> macroDefinitions,
            FeniceMacro macro)
        {
            // Starts at double.MinValue, so a missing definition or a macro lacking every key
            // returns double.MinValue rather than 0. The one-sided callers compare against 0 and
            // so keep 0 in that case.
            double maxSpacing = Double.MinValue;
            string macroNameToLookFor = macro.MacroPreFix;
            MacroDefinition macroStored =
                macroDefinitions.SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                foreach (string extremeParameterKey in macroStored.KeyExtremetityParameters)
                {
                    if (macro._NumericParameters.TryGetValue(extremeParameterKey,
                            out double extremeValue) &&
                        extremeValue > maxSpacing)
                    {
                        maxSpacing = extremeValue;
                    }
                }
            }

            return maxSpacing;
        }


        /// <summary>
        /// Returns the first macro marked Final in list order, or null when there is none. Any
        /// later Final macro is ignored.
        /// </summary>
        private static FeniceMacro GetRightSideMacro(FenicePiece fenicePiece)
        {
            FeniceMacro rightSideMacro = null;

            foreach (FeniceMacro macro in fenicePiece.Macros)
            {
                if (macro.GetMacroEnd() == FeniceMacro.PieceEnd.Final)
                {
                    rightSideMacro = macro;
                    break;
                }
            }

            return rightSideMacro;
        }

        private static FeniceMacro GetLeftSideMacro(FenicePiece fenicePiece)
        {
            // Mirror of GetRightSideMacro for the first macro marked Initial.
            FeniceMacro leftSideMacro = null;

            foreach (FeniceMacro macro in fenicePiece.Macros)
            {
                if (macro.GetMacroEnd() == FeniceMacro.PieceEnd.Initial)
                {
                    leftSideMacro = macro;
                    break;
                }
            }

            return leftSideMacro;
        }


        internal static double CalculateSpaceBetweenDetails(FeniceData feniceData,
            IMacrosSupported supportedMacros, List<MacroDefinition> macroDefinitions, IMacrosTools macroTools)
        {
            // Any unsupported macro short-circuits to 0 without measuring; otherwise the spacing
            // starts from 0 and grows with each macro.
            bool fullyCompatible =
                CheckBarContainsOnlySupportedMacros(feniceData, supportedMacros);
            double space = 0.0;
            if (fullyCompatible)
            {
                space = CalculateMacroSpacing(feniceData, macroDefinitions, space, macroTools);
            }

            return space;
        }

        internal static double CalculateSpaceBetweenDetails(FeniceData feniceData,
            IMachineSetUp machineSetUp)
        {
            // Both the supported list and the macro definitions come from the same setup object.
            bool fullyCompatible =
                CheckBarContainsOnlySupportedMacros(feniceData, machineSetUp);
            double space = 0.0;
            if (fullyCompatible)
            {
                space = CalculateMacroSpacing(feniceData,
                    machineSetUp);
            }

            return space;
        }

        internal static double CalculateMacroSpacing(FeniceData feniceData,
            List<MacroDefinition> macroDefinitions, double space, IMacrosTools macroTools)
        {
            // space is a running maximum threaded through every call, so the result never drops
            // below the value passed in and the order of pieces does not change it.
            foreach (FenicePiece fenicePiece in feniceData.Pieces)
            {
                foreach (FeniceMacro macro in fenicePiece.Macros)
                {
                    space = GetSpacingForMacro(macroDefinitions, space, macro, macroTools.RectangularToolWidth());
                }
            }

            return space;
        }

        internal static double CalculateMacroSpacing(FeniceData feniceData, IMachineSetUp machineSetUp)
        {
            // Macros() and RectangularToolWidth() are read again for every macro rather than once
            // up front.
            double space = 0.0;
            foreach (FenicePiece fenicePiece in feniceData.Pieces)
            {
                foreach (FeniceMacro macro in fenicePiece.Macros)
                {
                    space = GetSpacingForMacro(machineSetUp.Macros(), space, macro,
                        machineSetUp.RectangularToolWidth());
                }
            }

            return space;
        }

        private static NotchingTool GetNotchingToolForMacro(List<MacroDefinition> macroDefinitions,
            FeniceMacro macro)
        {
            // Same lookup as GetMacroToolType, except the macro is dereferenced directly, so a
            // null macro throws instead of giving NotSet.
            NotchingTool macroNotchingTool = NotchingTool.NotSet;
            string macroNameToLookFor = macro.MacroPreFix;
            MacroDefinition macroStored =
                macroDefinitions.SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                macroNotchingTool = macroStored.Tool;
            }


            return macroNotchingTool;
        }


        private static double GetSpacingForMacro(List<MacroDefinition> macroDefinitions, double space,
            FeniceMacro macro, double rectangularToolWidth)
        {
            // SingleOrDefault throws when two definitions share the prefix. A prefix with no
            // definition, or a tool other than triangular or rectangular, leaves space unchanged.
            string macroNameToLookFor = macro.MacroPreFix;
            MacroDefinition macroStored =
                macroDefinitions.SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                foreach (string extremeParameterKey in macroStored.KeyExtremetityParameters)
                {
                    if (macro._NumericParameters.TryGetValue(extremeParameterKey,
                        out double extremeValue))
                    {
                        if (macroStored.Tool == NotchingTool.Triangular)
                        {
                            if (extremeValue > space)
                            {
                                space = extremeValue;
                            }
                        }
                        else if (macroStored.Tool == NotchingTool.Rectangular)
                        {
                            // For example, width 50 and value 20 give 30. A value above 50 gives a
                            // negative number, which never replaces a space that started at 0.
                            double rectangularSpace = rectangularToolWidth - extremeValue;

                            if (rectangularSpace > space)
                            {
                                space = rectangularSpace;
                            }
                        }
                    }
                }
            }

            return space;
        }

        private static double GetSpacingForMacro(IMachineSetUp machineSetUp, double space, FeniceMacro macro)
        {
            // Looks the definition up by the first two characters of _MacroName instead of
            // MacroPreFix, so a name shorter than two characters makes Substring throw.
            string macroNameToLookFor = macro._MacroName.Substring(0, 2);
            MacroDefinition macroStored =
                machineSetUp.Macros().SingleOrDefault(s => s.MacroName.Equals(macroNameToLookFor));
            if (macroStored != null)
            {
                foreach (string extremeParameterKey in macroStored.KeyExtremetityParameters)
                {
                    if (macro._NumericParameters.TryGetValue(extremeParameterKey,
                        out double extremeValue))
                    {
                        if (macroStored.Tool == NotchingTool.Triangular)
                        {
                            if (extremeValue > space)
                            {
                                space = extremeValue;
                            }
                        }
                        else if (macroStored.Tool == NotchingTool.Rectangular)
                        {
                            // Same rule as the list overload, with the width read from the setup,
                            // e.g. 50 − 35 = 15.
                            double rectangularSpace = machineSetUp.RectangularToolWidth() - extremeValue;

                            if (rectangularSpace > space)
                            {
                                space = rectangularSpace;
                            }
                        }
                    }
                }
            }

            return space;
        }
    }
}
