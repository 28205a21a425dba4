// Stand-in for the maker's AC.DSTV library, which can't be had here. Written from what
// FeniceUtility calls: one DSTV piece as already parsed, with its header, holes, outer
// contours, scribe marks and stamps.

using System;
using System.Collections.Generic;
using AC.StruCam;

namespace AC.DSTV
{
    public static class DstvUtility
    {
        /// <summary>
        /// DSTV section codes. E is the PFC channel, T the RHS box and U the RSA angle; Plate,
        /// PFC, Box and Angle are the same values as PLATE, E, T and U.
        /// </summary>
        public enum Shape
        {
            I,
            U,
            PLATE,
            E,
            T,
            RO,
            YT,
            L,
            C,
            RF,
            CF,
            MQ,
            K,
            W,
            II,
            TI,
            TL,
            Plate = PLATE,
            PFC = E,
            Box = T,
            Angle = U
        }
    }

    public class DstvHeader
    {
        public DstvUtility.Shape Shape { get; set; }
        public double Length { get; set; }
        public string ProfileName { get; set; }
        public string SteelQuality { get; set; }
        public int Quantity { get; set; }
        public double ProfileHeight { get; set; }
        public double ProfileWidth { get; set; }
        public double FlangeWidth { get; set; }
        public double FlangeThickness { get; set; }
        public double WebThickness { get; set; }
        public double RootRadius { get; set; }
        public double WeightPerMetre { get; set; }
        public double WebStartMitre { get; set; }
        public double WebEndMitre { get; set; }
        public double FlangeStartMitre { get; set; }
        public double FlangeEndMitre { get; set; }
    }

    public class DstvHole
    {
        public enum HoleType
        {
            Normal
        }

        public double X { get; set; }
        public double Y { get; set; }
        public Face Face { get; set; }
        public double Diameter { get; set; }
        public HoleType TypeOfHole { get; set; }

        /// <summary>
        /// A hole whose diameter is within 0.001 of zero is a pop mark.
        /// </summary>
        public bool IsAPopMark()
        {
            return Math.Abs(Diameter) < 0.001;
        }
    }

    public class DstvContourPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Radius { get; set; }
    }

    public class DstvContour
    {
        public Face Face { get; set; }
        public List<DstvContourPoint> ContourPoints { get; set; } = new List<DstvContourPoint>();
    }

    public class DstvScribePoint
    {
        /// <summary>
        /// The face is the contour's, which FeniceUtility reads from the contour.
        /// </summary>
        public DstvScribePoint(Face face, double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Radius { get; set; }
    }

    public class DstvScribeContour
    {
        public enum MarkType
        {
            X
        }

        /// <summary>
        /// FeniceUtility only makes X marks and reads no mark type back.
        /// </summary>
        public DstvScribeContour(MarkType markType)
        {
        }

        public Face Face { get; set; }
        public List<DstvScribePoint> MarkPoint { get; set; } = new List<DstvScribePoint>();
    }

    public class DstvStamp
    {
        public double X { get; set; }
        public string Text { get; set; }
    }

    public class DstvData
    {
        public DstvHeader Header { get; set; }
        public List<DstvHole> Holes { get; set; } = new List<DstvHole>();
        public List<DstvContour> ExternalContours { get; set; } = new List<DstvContour>();
        public List<DstvScribeContour> MarkContours { get; set; } = new List<DstvScribeContour>();
        public List<DstvStamp> StampLists { get; set; } = new List<DstvStamp>();
    }
}
