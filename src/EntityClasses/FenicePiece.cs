/*
 * Gathers everything written for one piece: header, material, profile, mark, holes, macros, shape
 * points and scribe data. The constructor creates every member, so callers can add to the lists
 * and fill the parameter objects without null checks.
 */
using AC.StruCam;
using FeniceUtility.Enums;
using FeniceUtility.Helper;
using FeniceUtility.Interfaces;
using System.Collections.Generic;
using static FeniceUtility.EntityClasses.FeniceMacro;

namespace FeniceUtility.EntityClasses
{
    public class FenicePiece
	{
        public List<FeniceMacro> Macros { get; set; }
		public Material Material { get; set; }
		public PieceHeader Header { get; set; }
		public List<FeniceHole> HoleList { get; set; }
		public FeniceShapeData ShapePointList { get; set; }
        public FeniceProfile Profile { get; set; }
        public FeniceMark Mark { get; set; }
		public List<FeniceScribeData> ScribeData { get; set; }

		public FenicePiece()
		{
			Initialise();
		}

        /// <summary>
        /// Each list starts empty and each part object starts with empty parameter dictionaries.
        /// The new mark has no text, so its Write outputs nothing until Mark is set.
        /// </summary>
        private void Initialise()
        {
            Header = new PieceHeader();
            HoleList = new List<FeniceHole>();
            ShapePointList = new FeniceShapeData();
            Material = new Material();
            Mark = new FeniceMark();
            Macros = new List<FeniceMacro>();
            Profile = new FeniceProfile();
            ScribeData = new List<FeniceScribeData>();
        }
    }
}
