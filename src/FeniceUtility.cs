/*
 * Translates shape and face identifiers from AC.DSTV into the Fenice machine's codes: a section
 * letter per profile shape, a two-letter hole face string, and a FeniceFace value. Each method is
 * a plain switch with a fallback. Inputs the switch does not list never fail; they yield
 * Undefined, an empty string or FeniceFace.C.
 */
#region

using System.Linq;
using AC.DSTV;
using static AC.DSTV.DstvUtility;
using AC.StruCam;
using FeniceUtility.Enums;

#endregion

namespace FeniceUtility
{
    public static class FeniceUtility
    {
        /// <summary>
        /// Several shapes share codes: C and W both give U, and RF, CF and MQ all give X. YT and K
        /// are listed but still give Undefined, the same as the fallback.
        /// </summary>
        public static FaceCodes GetSectionCode(Shape shape)
        {
            FaceCodes sectionCode;

            switch (shape)
            {
                case Shape.RO:
                    sectionCode = FaceCodes.P;
                    break;
                case Shape.YT:
                    sectionCode = FaceCodes.Undefined;
                    break;
                case Shape.I:
                    sectionCode = FaceCodes.I;
                    break;
                case Shape.L:
                    sectionCode = FaceCodes.L;
                    break;
                case Shape.C:
                    sectionCode = FaceCodes.U;
                    break;
                case Shape.RF:
                case Shape.CF:
                case Shape.MQ:
                    sectionCode = FaceCodes.X;
                    break;
                case Shape.K:
                    sectionCode = FaceCodes.Undefined;
                    break;
                case Shape.W:
                    sectionCode = FaceCodes.U;
                    break;
                default:
                    sectionCode = FaceCodes.Undefined;
                    break;
            }

            return sectionCode;
        }

        public static string GetHoleFaceCode(Shape shape, Face dstvHoleFace)
        {
            // Starts empty, so NONE, SIDE_1 and any face outside the switch return an empty string
            // rather than raising an error.
            string feniceFaceCode = "";
            switch (dstvHoleFace)
            {
                case Face.NONE:
                    break;
                case Face.TOP:
//	                top						bottom
//	    UC will go from DA (beam front) - DA (beam back)
//						 UB						-						
//	                 DB (beam front) - DC (beam back)

                    feniceFaceCode = shape == Shape.L ? "DB" : "DC"; //From Top is DB otherwise is DC
                    break;
                case Face.SIDE_1:
                    break;
                case Face.SIDE_2:
                    // SIDE_2 and BOTTOM ignore the shape, so for any shape other than L, TOP and
                    // BOTTOM both produce DC.
                    feniceFaceCode = "DA";
                    break;
                case Face.BOTTOM:
                    feniceFaceCode = "DC";
                    break;
            }

            return feniceFaceCode;
        }

        /// <summary>
        /// The letters line up with the tool sets MachineParameters hands out: A top flange, B
        /// bottom flange, C web, D rear web.
        /// </summary>
        public static FeniceFace GetFeniceFaceCode(Shape shape, Face dstvHoleFace)
        {
            // C is the starting value, so NONE and any face outside the switch give C, the same
            // code BOTTOM gives.
            FeniceFace feniceFaceCode = FeniceFace.C;
            switch (dstvHoleFace)
            {
                case Face.NONE:
                    break;
                case Face.TOP:
//						top						bottom
//		UC will go from DA (beam front) - DA (beam back)
//							 UB						-						
//					  DB (beam front) - DC (beam back)
//					  Whilst bottom (facing down) the C channel will be the reverse of this

                    feniceFaceCode = shape == Shape.C ? FeniceFace.B : FeniceFace.A;
                    break;
                case Face.SIDE_1:

                    switch (shape)
                    {
                        case Shape.L:
                            feniceFaceCode = FeniceFace.B;
                            break;
                        case Shape.C:
                            feniceFaceCode = FeniceFace.C;
                            break;
                        default:
                            feniceFaceCode = FeniceFace.D;
                            break;
                    }

                    break;
                case Face.SIDE_2:
                    feniceFaceCode = shape == Shape.L || shape == Shape.C ? FeniceFace.A : FeniceFace.B;
                    break;
                case Face.BOTTOM:
                    feniceFaceCode = FeniceFace.C;

                    break;
            }

            return feniceFaceCode;
        }
    }
}
