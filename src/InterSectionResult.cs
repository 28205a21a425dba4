/*
 * Holds one intersection outcome (none, a single point, or the whole line) with a parameter; a new
 * instance reports no intersection.
 */
namespace FeniceUtility
{
    internal class InterSectionResult
    {
        internal enum InterSectionType
        {
            NoIntersection,
            IntersectionFound,
            WholeLine
        };

        public InterSectionResult.InterSectionType InterSection { get; set; }

        public double IntersectionParameter { get; set; }

        public InterSectionResult()
        {
            InterSection = InterSectionType.NoIntersection;
        }
    }
}
