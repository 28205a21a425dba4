/*
 * Holds a piece's start and end mitre angles, 0 by default. ConvertFromDstvToFeniceSystem
 * overwrites both with the negated source values, so a start of 30 becomes −30.
 */
namespace FeniceUtility
{
    internal class Mitres
    {
        public Mitres(double startMitre, double endMitre)
        {
            Start = startMitre;
            End = endMitre;
        }

        public Mitres()
        {
        }

        public double Start { get; set; }

        public double End { get; set; }

        internal void ConvertFromDstvToFeniceSystem(Mitres dstvMitres)
        {
            Start = -dstvMitres.Start;
            End = -dstvMitres.End;
        }
    }
}
