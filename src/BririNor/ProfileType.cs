/*
 * Values run 0 to 4 in declared order, so the default is ADAPTIVE_INTELLIGENCE, not None.
 */
namespace BririNor
{
    public enum ProfileType
    {
        ADAPTIVE_INTELLIGENCE,
        GAME_FIRST,
        LIVESTREAM_FIRST,
        STREAM_FIRST,
        None
    }
}
