// Stand-in for the program's hidden string table, which is not part of this code.
// It decodes nothing: each number yields its own decimal text, so keyed maps stay distinct.
namespace App.Controls
{
    public static class StringTable
    {
        public static string Get(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
