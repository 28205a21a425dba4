using System;
using System.Collections.Generic;

using AC.DSTV;
using AC.StruCam;
using FeniceUtility.Algorithms;
using FeniceUtility.CoordinateSystem;
using FeniceUtility.EntityClasses;
using FeniceUtility.Enums;
using FeniceUtility.Interfaces;
using FeniceUtility.Scribing;

namespace FeniceUtility
{
    public class MapDstvPieceToFenicePiece
    {
        private readonly DstvData _data;
        private readonly IMachineParameters _machineParameters;
        private readonly string _contract;
        private readonly string _mark;
        private IFeniceCoordinateSystem feniceCoordinateSystem;
        private readonly TrimScribes trimScribes;
        /// <summary>
        /// Tolerance of 0.001 used to treat an X offset, an arc radius or an angle difference as
        /// zero.
        /// </summary>
        private double TOLD3 = 0.001;

        /// <summary>
        /// Only stores the inputs; no mapping happens until Map is called, and Map changes the
        /// DstvData objects held here.
        /// </summary>
        public MapDstvPieceToFenicePiece(DstvData data, string contract, string mark,
            IMachineParameters machineParameters)
        {
            _data = data;
            _machineParameters = machineParameters;
            _contract = contract;
            _mark = mark;
            trimScribes = new TrimScribes();
        }

        /// <summary>
        /// Creates a new FenicePiece on each call; the steps run in a fixed order because later
        /// ones read values that earlier ones change.
        /// </summary>
        public FenicePiece Map()
        {
            FenicePiece piece = new FenicePiece();

            feniceCoordinateSystem = FactoryShapeChoice.GetShapeObject(_data.Header);

            // Must run before the header, hole and shape steps: it can shift plate contour and
            // hole X values and reset Header.Length, which LP, hole positions and the off-load
            // length all read.
            AdjustPlateProfileExtents(_data.Header);

            CreateHeaderData(_data, piece);

            // Plates get no profile parameters; their outline is written by CreateShapeData
            // instead.
            if (_data.Header.Shape != DstvUtility.Shape.Plate)
            {
                CreateProfileData(_data, piece);
            }

            CreateHoleData(_data, piece);

            CreateShapeData(_data, piece);

            CreateMaterialData(_data, piece);

            CreateMarkData(_data, piece);

            CreateScribeData(_data, piece);

            // Runs last and uses the header length, as possibly reset for plates.
            CalculateOffLoadCode(_data, _machineParameters,piece);

            return piece;
        }

        /// <summary>
        /// Plates in Dstv don't have a start or end mitre
        /// Zero the plate extents where appropriate
        /// </summary>
        private void AdjustPlateProfileExtents(DstvHeader header)
        {
            // Only a plate with exactly one external contour is adjusted; in every other case
            // nothing changes, including Header.Length.
            if (header.Shape == DstvUtility.Shape.Plate && _data.ExternalContours.Count == 1)
            {
                DstvContour contour = _data.ExternalContours[0];
                double xMin = Double.MaxValue;

                foreach (DstvContourPoint c in contour.ContourPoints)
                {
                    if (c.X < xMin)
                    {
                        xMin = c.X;
                    }
                }

                // Example: contour X from 25 to 525 and a hole at X 100 become 0 to 500 and 75,
                // and Length becomes 500. A negative xMin shifts the other way; when xMin is
                // within 0.001 of zero no shift is made and Length stays as read.
                if (Math.Abs(xMin) > TOLD3)
                {
                    foreach (DstvContourPoint c in contour.ContourPoints)
                    {
                        c.X = c.X - xMin;
                    }

                    // Every hole moves by the same amount, whatever its face, so holes keep their
                    // place relative to the outline.
                    foreach (DstvHole hole in _data.Holes)
                    {
                        hole.X = hole.X - xMin;
                    }

                    var xMax = Double.MinValue;

                    foreach (DstvContourPoint c in contour.ContourPoints)
                    {
                        if (c.X > xMax)
                        {
                            xMax = c.X;
                        }
                    }

                    // Length is replaced by the largest shifted X of the contour.
                    _data.Header.Length = xMax;
                }
            }
        }

        private void CreateShapeData(DstvData dstvData, FenicePiece piece)
        {
            if (dstvData.Header.Shape != DstvUtility.Shape.Plate)
            {
                return;
            }

            DstvHeader dstvHeader = dstvData.Header;

            // Plates with no external contour, or with more than one, get no shape list.
            if (dstvData.ExternalContours.Count != 1)
            {
                return;
            }

            DstvContour dstvContour = dstvData.ExternalContours[0];

            double lengthOffset = 0;

            Face face = dstvContour.Face;

            //plate height
            double localPlateHeight = GetPlateHeight(face, dstvHeader);

            FeniceShapeData feniceShapeData = new FeniceShapeData();

            for (int index = 0; index < dstvContour.ContourPoints.Count; index++)
            {
                // The first point never receives a radius, because the arc check needs a previous
                // point.
                DstvContourPoint contourPoint = dstvContour.ContourPoints[index];

                double x = contourPoint.X - lengthOffset;

                // GetHoleYValue returns the DSTV Y unchanged, so plate height and face do not
                // alter y.
                double y = GetHoleYValue(dstvHeader.Shape, localPlateHeight, face, contourPoint.Y);

                FeniceShapePoint shapePoint = new FeniceShapePoint
                {
                    X = x,
                    Y = y
                };

                //dstv format describe the radius in the end coordinate or the next point to the current so need to check
                //if they have the same center and make radius equal to the last point.
                if (index > 0 && Math.Abs(dstvContour.ContourPoints[index - 1].Radius) > TOLD3)
                {
                    double centerX;
                    double centerY;

                    // The radius is read from the previous point, where DSTV stores it; its sign
                    // is kept and decides which way the arc turns.
                    var radius = dstvContour.ContourPoints[index - 1].Radius;

                    Geometry.FindCentreFromRadiusAndTwoPoints(dstvContour.ContourPoints[index - 1].X, dstvContour.ContourPoints[index - 1].Y,
                        contourPoint.X, contourPoint.Y, radius, out centerX, out centerY);

                    // Both end angles are measured around the centre with Atan2, so they lie
                    // between -pi and pi and opposite points differ by exactly pi.
                    double prevPointAngle =
                        Math.Atan2(dstvContour.ContourPoints[index - 1].Y - centerY,
                            dstvContour.ContourPoints[index - 1].X - centerX);

                    double currentPointAngle = Math.Atan2(contourPoint.Y - centerY,
                        contourPoint.X - centerX);

                    //half circle so need to add mid method: a quarter turn on from the previous point,
                    //anticlockwise for a positive radius and clockwise for a negative one

                    if (Math.Abs(Math.Abs(prevPointAngle - currentPointAngle) - Math.PI) < TOLD3)
                    {
                        // Example: ends (0,0) and (100,0) with radius 50 give centre (50,0),
                        // angles pi and 0, difference pi, and the inserted point (50,-50), which
                        // also carries the radius.
                        var altX = centerX + radius * Math.Cos(prevPointAngle + Math.PI / 2);
                        var altY = centerY + radius * Math.Sin(prevPointAngle + Math.PI / 2);

                        var altFeniceShapePoint = new FeniceShapePoint
                        {
                            X = altX,
                            Y = altY,
                            Radius = radius
                        };

                        feniceShapeData.ShapePoints.Add(altFeniceShapePoint);
                    }

                    //last radius equal to previous
                    shapePoint.Radius = radius;
                }

                // The inserted mid point, when there is one, is added before the end point so the
                // list keeps contour order.
                feniceShapeData.ShapePoints.Add(shapePoint);
            }

            // If the contour ends on an arc, a copy of the final point with zero radius is
            // appended, so the last entry never carries a radius.
            FeniceShapePoint lastFeniceShapePoint =
                feniceShapeData.ShapePoints[feniceShapeData.ShapePoints.Count - 1];

            if (Math.Abs(lastFeniceShapePoint.Radius) > TOLD3)
            {
                FeniceShapePoint lastPointClone = new FeniceShapePoint
                {
                    X = lastFeniceShapePoint.X,
                    Y = lastFeniceShapePoint.Y,
                    Radius = 0.00
                };

                feniceShapeData.ShapePoints.Add(lastPointClone);
            }

            piece.ShapePointList = feniceShapeData;

        }



        private void CreateScribeData(DstvData dstvData, FenicePiece piece)
        {
            DstvHeader header = dstvData.Header;
            Mitres currentMitres = GetFeniceMitres(header);

            List<DstvScribeContour> trimmedContours = new List<DstvScribeContour>();

            // Trimming uses a tool width of 10.00 and an edge tolerance of 5.00; with no mark
            // contours the list stays empty and no scribe data is added.
            if (dstvData.MarkContours.Count > 0)
            {
                trimmedContours = trimScribes.TrimScribeContours(dstvData, header, 10.00,5.00);
            }

            // The origin offset depends on profile height and mitres and is subtracted from every
            // scribe X, as it is from every hole X.
            double originOffset = FenicePieceProperties.CalculateOriginOffset(header.ProfileHeight, currentMitres);

            // Trimming can remove every contour, in which case no scribe data is written.
            if (trimmedContours.Count > 0)
            {
                ConvertDstvMarkContourToFeniceContour(piece, trimmedContours, originOffset, header);
            }
        }

        private void ConvertDstvMarkContourToFeniceContour(FenicePiece piece,
            List<DstvScribeContour> trimmedContours,
            double originOffset, DstvHeader header)
        {
            double pieceLength = header.Length;

            foreach (DstvScribeContour contour in trimmedContours)
            {
                Face face = contour.Face;

                //plate height
                double localPlateHeight = GetPlateHeight(face, header);

                // The contour's DSTV face is turned into a Fenice face code, which then selects
                // the tool set.
                FeniceFace holeCode = FeniceUtility.GetFeniceFaceCode(header.Shape, face);

                var toolSet = GetToolSet(holeCode, _machineParameters);

                FeniceScribeData feniceScribeData = new FeniceScribeData
                {
                    Face = holeCode
                };

                // Without a scribe tool the entry is still added to the piece, but with no tool
                // and no points.
                if (toolSet.HasScribeTool)
                {
                    feniceScribeData.ScribingTool = toolSet.ScribingTool;

                    foreach (DstvScribePoint scribePoint in contour.MarkPoint)
                    {
                        double x = (header.Shape == DstvUtility.Shape.I)
                            ? pieceLength - scribePoint.X
                            : scribePoint.X;

                        x = x - originOffset;

                        double y = GetHoleYValue(header.Shape, localPlateHeight, face, scribePoint.Y);

                        FeniceScribePoints point = new FeniceScribePoints() { X = x, Y = y };

                        feniceScribeData.ScribePoints.Add(point);
                    }
                }

                piece.ScribeData.Add(feniceScribeData);
            }
        }

        private ToolSet GetToolSet(IMachineParameters parameters, string faceCode)
        {
            ToolSet toolset = null;

            if (faceCode.Equals("A"))
            {
                toolset = parameters.GetBottomFlangeToolSet();
            }
            else if (faceCode.Equals("B"))
            {
                toolset = parameters.GetTopFlangeToolSet();
            }
            else if (faceCode.Equals("C"))
            {
                toolset = parameters.GetWebToolSet();
            }
            else if (faceCode.Equals("D"))
            {
                toolset = parameters.GetRearWebToolSet();
            }

            return toolset;
        }


        /// <summary>
        /// Returns true when no mark point has a radius beyond 0.001, including for a contour with
        /// no points; the loop stops at the first arc found.
        /// </summary>
        private bool DoesContourOnlyContainPoints(DstvScribeContour contour)
        {
            var result = true;

            foreach (DstvScribePoint point in contour.MarkPoint)
            {
                if (Math.Abs(point.Radius) > TOLD3)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        private void CreateMarkData(DstvData dstvData, FenicePiece piece)
        {
            // Only the first stamp is used, its X and text; with no stamps piece.Mark is left as
            // the new piece set it.
            if (dstvData.StampLists.Count > 0)
            {
                DstvStamp stamp = dstvData.StampLists[0];

                FeniceMark mark = new FeniceMark
                {
                    X = stamp.X,
                    Mark = stamp.Text
                };

                piece.Mark = mark;
            }
        }

        /// <summary>
        /// Takes the code of the first entry whose shape and profile both apply and whose range
        /// holds the length, widened by 0.01 each side; list order settles overlapping ranges.
        /// Example: range 0 to 6000 accepts 6000.008 but not 6000.02.
        /// </summary>
        private void CalculateOffLoadCode(DstvData data, IMachineParameters parameters, FenicePiece piece)
        {
            string offLoadCode = string.Empty;//default to ""

            const double TOLERANCE = 0.01;

            // Check if shape matches one of our off load codes.
            double length = data.Header.Length;

            foreach (OffLoadCode code in parameters.OffLoadCodes())
            {
                if (code.ApplyToShape(data.Header.Shape) && code.ApplyToProfile(data.Header.ProfileName))
                {
                    if (length >= code.StartValue - TOLERANCE && length <= code.EndVale + TOLERANCE)
                    {
                        offLoadCode = code.Code;
                        break;
                    }
                }
            }

            // With no match, or a match whose code is empty, the header's off-load code is not
            // set.
            if(!String.IsNullOrEmpty(offLoadCode))
            {
                piece.Header.OffLoadCode = offLoadCode;
            }
        }

        private void CreateMaterialData(DstvData data, FenicePiece piece)
        {
            // Steel quality is stored under key M, the same key the header uses.
            piece.Material._TextParameters.Add("M", data.Header.SteelQuality);
        }

        private void CreateProfileData(DstvData data, FenicePiece piece)
        {
            // Section code and profile name are stored as text under CP and P, the same keys the
            // header uses.
            FaceCodes dstvSectionCode = FeniceUtility.GetSectionCode(data.Header.Shape);
            piece.Profile._TextParameters.Add("CP", dstvSectionCode.ToString());

            DstvHeader dstvHeader = data.Header;

            piece.Profile._TextParameters.Add("P", data.Header.ProfileName);

            // For PFC the pairs are swapped against other shapes: SA and TA take flange width and
            // web thickness, SB and TB take profile height and flange thickness.
            if (data.Header.Shape == DstvUtility.Shape.PFC) //PFC
            {
                piece.Profile._NumericParameters.Add("SA", dstvHeader.FlangeWidth);
                piece.Profile._NumericParameters.Add("TA", dstvHeader.WebThickness);

                piece.Profile._NumericParameters.Add("SB", dstvHeader.ProfileHeight);
                piece.Profile._NumericParameters.Add("TB", dstvHeader.FlangeThickness);

                piece.Profile._NumericParameters.Add("WL", dstvHeader.WeightPerMetre);
            }

            else if (data.Header.Shape == DstvUtility.Shape.Plate) //Plate
            {
                // Plates get height and thickness only, with SB and TB set to 0.
                piece.Profile._NumericParameters.Add("SA", dstvHeader.ProfileHeight);
                piece.Profile._NumericParameters.Add("TA", dstvHeader.WebThickness);

                piece.Profile._NumericParameters.Add("SB", 0d);
                piece.Profile._NumericParameters.Add("TB", 0d);

                piece.Profile._NumericParameters.Add("WL", dstvHeader.WeightPerMetre);
            }
            else
            {
                // All other shapes: SA is profile height with web thickness, SB is flange width
                // with flange thickness.
                piece.Profile._NumericParameters.Add("SA", dstvHeader.ProfileHeight);
                piece.Profile._NumericParameters.Add("TA", dstvHeader.WebThickness);

                piece.Profile._NumericParameters.Add("SB", dstvHeader.FlangeWidth);
                piece.Profile._NumericParameters.Add("TB", dstvHeader.FlangeThickness);

                piece.Profile._NumericParameters.Add("WL", dstvHeader.WeightPerMetre);
            }
        }

        private void CreateHeaderData(DstvData data, FenicePiece piece)
        {
            DstvHeader dstvHeader = data.Header;

            // Quantity is stored as an integer; the mark passed to the constructor fills both D
            // and N.
            piece.Header._IntegerParameters.Add("QI", dstvHeader.Quantity);
            piece.Header._TextParameters.Add("C", _contract);
            piece.Header._TextParameters.Add("D", _mark);
            piece.Header._TextParameters.Add("N", _mark);

            piece.Header._TextParameters.Add("M", dstvHeader.SteelQuality);

            FaceCodes dstvSectionCode = FeniceUtility.GetSectionCode(data.Header.Shape);
            piece.Header._TextParameters.Add("CP", dstvSectionCode.ToString());

            piece.Header._TextParameters.Add("P", dstvHeader.ProfileName);

            var mitres = GetFeniceMitres(dstvHeader);

            //length of piece against stationary Vice assumes the push hole ocurred and that calcs
            //the length without end offsets.

            var lengthAgainstVice = FenicePieceProperties.CalculateLengthOfPieceAgainstStationaryVice(dstvHeader.Length,  dstvHeader.ProfileHeight, mitres);

            if (data.Header.Shape == DstvUtility.Shape.Plate) //Plate
            {
                piece.Header._NumericParameters.Add("LP", lengthAgainstVice);
                piece.Header._NumericParameters.Add("SA", dstvHeader.ProfileHeight);
                piece.Header._NumericParameters.Add("TA", dstvHeader.WebThickness);

                piece.Header._NumericParameters.Add("RAI", dstvHeader.WebStartMitre);
                piece.Header._NumericParameters.Add("RAF", dstvHeader.WebEndMitre);
                piece.Header._NumericParameters.Add("RBI", dstvHeader.FlangeStartMitre);
                piece.Header._NumericParameters.Add("RBF", dstvHeader.FlangeEndMitre);
            }
            else
            {
                piece.Header._NumericParameters.Add("LP", lengthAgainstVice);
                piece.Header._NumericParameters.Add("RAI", mitres.Start);
                piece.Header._NumericParameters.Add("RAF", mitres.End);
                piece.Header._NumericParameters.Add("RBI", dstvHeader.FlangeStartMitre);
                piece.Header._NumericParameters.Add("RBF", dstvHeader.FlangeEndMitre);
            }
        }

        private void CreateHoleData(DstvData data, FenicePiece piece)
        {
            DstvHeader dstvHeader = data.Header;

            // The origin offset is worked out once for the piece and subtracted from every hole X.
            Mitres currentMitres = GetFeniceMitres(dstvHeader);
            double originOffset = FenicePieceProperties.CalculateOriginOffset(dstvHeader.ProfileHeight, currentMitres);

            double pieceLength = dstvHeader.Length;

            foreach (DstvHole hole in data.Holes)
            {
                // All Holes except draws.
                if (hole.TypeOfHole == DstvHole.HoleType.Normal)
                {
                    // Can change hole.Face in the DstvData itself, before the face code is looked
                    // up.
                    ObtainSharableFaceIfNeeded(hole, dstvHeader);

                    FeniceFace holeCode = FeniceUtility.GetFeniceFaceCode(data.Header.Shape, hole.Face);

                    var toolSet = GetToolSet(holeCode, _machineParameters);

                    // A hole is left out when its face has no tool set or no tool matches its
                    // diameter; no error is raised.
                    if (toolSet != null)
                    {
                        string toolCode = toolSet.GetToolCode(hole.Diameter);

                        //empty would indicate unknown tool needed.
                        if (!String.IsNullOrEmpty(toolCode))
                        {
                            double localPlateHeight = GetPlateHeight(hole.Face, data.Header);

                            double y = GetHoleYValue(data.Header.Shape,localPlateHeight,hole.Face, hole.Y);

                            double x = (dstvHeader.Shape == DstvUtility.Shape.I)
                                ? pieceLength - hole.X
                                : hole.X;

                            x = x - originOffset;

                            FeniceHole feniceHole = new FeniceHole
                            {
                                Face = holeCode,
                                Tool = toolCode,
                                X = x,
                                Y = y,
                                Diameter = hole.Diameter
                            };

                            piece.HoleList.Add(feniceHole);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves a hole onto the face that its shape treats as equivalent, changing the DstvHole in
        /// place; pop marks keep their face.
        /// </summary>
        private static void ObtainSharableFaceIfNeeded(DstvHole hole, DstvHeader header)
        {
            if (!hole.IsAPopMark())
            {
                {
                    switch (header.Shape)
                    {
                        case DstvUtility.Shape.Plate:
                        case DstvUtility.Shape.Box:
                        {
                            if (hole.Face == Face.Top)
                            {
                                hole.Face = Face.Left;
                            }
                            break;
                        }

                        case DstvUtility.Shape.I:
                        {
                            if (hole.Face == Face.Left)
                            {
                                hole.Face = Face.Top;
                            }
                            break;
                        }
                        case DstvUtility.Shape.PFC:
                        {
                            if (hole.Face == Face.Left)
                            {
                                hole.Face = Face.Top;
                            }
                            else if (hole.Face == Face.Right)
                            {
                                hole.Face = Face.Bottom;
                            }
                            break;
                        }
                        case DstvUtility.Shape.Angle:
                        {
                            break;
                        }
                        case DstvUtility.Shape.II:
                        {
                            break;
                        }

                        case DstvUtility.Shape.TI:
                        case DstvUtility.Shape.TL:
                        {
                            break;
                        }

                        // Other defined shapes keep their face; only a value outside the Shape
                        // enum throws ArgumentOutOfRangeException.
                        default:
                        {
                            if (!Enum.IsDefined(typeof(DstvUtility.Shape), header.Shape))
                            {
                                throw new ArgumentOutOfRangeException();
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Face A takes the bottom flange tools, B the top flange, C the web and D the rear web;
        /// any other face gives null.
        /// </summary>
        private ToolSet GetToolSet(FeniceFace holeCode, IMachineParameters parameters)
        {
            ToolSet toolset = null;

            switch(holeCode)
            {
                case FeniceFace.A:
                {
                    toolset = parameters.GetBottomFlangeToolSet();
                    break;
                }

                case FeniceFace.B:
                {
                    toolset = parameters.GetTopFlangeToolSet();
                    break;
                }
                case FeniceFace.C:
                {
                    toolset = parameters.GetWebToolSet();
                    break;
                }

                case FeniceFace.D:
                {
                    toolset = parameters.GetRearWebToolSet();
                    break;
                }
            }

            return toolset;
        }

        private Mitres GetFeniceMitres(DstvHeader header)
        {
            Mitres currentMitres = new Mitres(header.WebStartMitre, header.WebEndMitre);

            if (header.Shape == DstvUtility.Shape.I)
            {
                currentMitres = new Mitres(header.WebEndMitre, header.WebStartMitre);

            }

            return currentMitres;
        }


        /// <summary>
        /// Returns the DSTV Y unchanged; shape, height and face do not affect the result.
        /// </summary>
        private double GetHoleYValue(DstvUtility.Shape code, double profileHeight, Face face, double dstvYValue)
        {
            return dstvYValue;
        }

        /// <summary>
        /// Top and Left faces use ProfileHeight; every other face uses FlangeWidth.
        /// </summary>
        private double GetPlateHeight(Face face, DstvHeader dstvHeader)
        {
            double localPlateHeight;

            if (face == Face.Top || face == Face.Left)
            {
                localPlateHeight = dstvHeader.ProfileHeight;
            }
            else
            {
                localPlateHeight = dstvHeader.FlangeWidth;
            }

            return localPlateHeight;
        }
    }
}
