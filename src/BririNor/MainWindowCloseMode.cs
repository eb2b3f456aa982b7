/*
 * Close behaviors numbered from 0, so MINMIZE is the default value.
 */
namespace BririNor
{
    public enum MainWindowCloseMode
    {
        MINMIZE,
        CLOSE_GTB,
        Ask
    }
}
