/*
 * Writes one hole as a "[HOL]" line in the output file, in either a popmark form or a drilled-hole
 * form. Write formats X, Y and Diameter first, then asks IsAPopmark which form applies.
 */
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;
using System;
using System.IO;

namespace FeniceUtility.EntityClasses
{
    public class FeniceHole : IOutput
    {
        private const double TOLD3 = 0.001;
        public string Tool { get; set; }
        public FeniceFace Face { get; set; }
        public double Diameter { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        public void Write(StreamWriter streamOutputFile, int numberOfDecimalPlaces)
        {
            string strX = Format.DblToString(X, 0, ' ', numberOfDecimalPlaces);
            string strY = Format.DblToString(Y, 0, ' ', numberOfDecimalPlaces);
            string strDiameter = Format.DblToString(Diameter, 0, ' ', numberOfDecimalPlaces);
            // A near-zero diameter is written with the fixed tool code and a zero diameter, while
            // a hole with an empty or null Tool code writes nothing at all.
            if (IsAPopmark())
            {
                string strOutput = string.Format("[HOL]   {0}   D{1}{2} X{3} Y{4}", "TS37", Face.ToString(), 0.000000, strX, strY);
                streamOutputFile.WriteLine(strOutput);
            }
            else if (!String.IsNullOrEmpty(Tool))
            {
                string strOutput = string.Format("[HOL]   {0}   D{1}{2} X{3} Y{4}", Tool, Face.ToString(), strDiameter, strX, strY);
                streamOutputFile.WriteLine(strOutput);
            }
        }

        public bool IsAPopmark()
        {
            // Example: a Diameter of 0.0005 or -0.0005 counts as a popmark, but 0.002 does not.
            return Math.Abs(Diameter) < TOLD3;
        }
    }
}
