// Stand-in for the GlobalHotKey library's HotKey type, which no registry serves.
// The program only holds it as a field type (HotKeyHolder), so it carries no members.
namespace GlobalHotKey
{
    public class HotKey
    {
    }
}
