/*
 * Piece end letters that match the descriptions of the FeniceMacro.PieceEnd values.
 */
namespace FeniceUtility.Enums
{
    public enum MacroEnds
    {
        NotSet,
        I,
        F,
        M
    }
}
