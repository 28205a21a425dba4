using System;
using System.IO;
using AC.DSTV;
using AC.StruCam;
using FeniceUtility;
using FeniceUtility.EntityClasses;

namespace Example
{
    /// <summary>
    /// A caller of FeniceUtility: loads a machine setup, maps one DSTV beam and writes its
    /// sections to standard output.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string setupFile = args.Length > 0 ? args[0] : "example/setup.xml";

            ParseXMLFile setup = new ParseXMLFile();
            if (!setup.Load(setupFile))
            {
                Console.Error.WriteLine("Machine setup not loaded: {0}", setupFile);
                return 1;
            }

            FenicePiece piece = new MapDstvPieceToFenicePiece(CreateBeam(), "K100", "B12", setup).Map();

            int decimals = setup.NumberOfDecimalPlaces;
            using (StreamWriter writer = new StreamWriter(Console.OpenStandardOutput()))
            {
                piece.Header.Write(writer, decimals);
                piece.Profile.Write(writer, decimals);
                piece.Material.Write(writer, decimals);
                foreach (FeniceHole hole in piece.HoleList)
                {
                    hole.Write(writer, decimals);
                }
                piece.Mark.Write(writer, decimals);
                foreach (FeniceScribeData scribe in piece.ScribeData)
                {
                    scribe.Write(writer, decimals);
                }
            }

            return 0;
        }

        /// <summary>
        /// An I beam 6000 long with a start mitre of -30 degrees (on beams Map swaps the web mitres,
        /// so it is the machine's end mitre), holes on three faces, a pop mark, a stamp and a scribe
        /// mark on the web that starts below the web's band.
        /// </summary>
        private static DstvData CreateBeam()
        {
            DstvData data = new DstvData
            {
                Header = new DstvHeader
                {
                    Shape = DstvUtility.Shape.I, Length = 6000, ProfileName = "UB305x165x40", SteelQuality = "S355",
                    Quantity = 1, ProfileHeight = 303.4, ProfileWidth = 165, FlangeWidth = 165, FlangeThickness = 10.2,
                    WebThickness = 6, RootRadius = 8.9, WeightPerMetre = 40.3, WebStartMitre = -30
                }
            };

            data.Holes.Add(new DstvHole { X = 150, Y = 40, Face = Face.Top, Diameter = 22 });
            data.Holes.Add(new DstvHole { X = 150, Y = 40, Face = Face.Right, Diameter = 18 });
            data.Holes.Add(new DstvHole { X = 3000, Y = 151.7, Face = Face.Bottom, Diameter = 26 });
            data.Holes.Add(new DstvHole { X = 2000, Y = 100, Face = Face.Bottom, Diameter = 0 });

            data.StampLists.Add(new DstvStamp { X = 500, Text = "B12" });

            DstvScribeContour scribe = new DstvScribeContour(DstvScribeContour.MarkType.X) { Face = Face.Bottom };
            scribe.MarkPoint.Add(new DstvScribePoint(Face.Bottom, 1000, 10));
            scribe.MarkPoint.Add(new DstvScribePoint(Face.Bottom, 1000, 220));
            data.MarkContours.Add(scribe);

            return data;
        }
    }
}
