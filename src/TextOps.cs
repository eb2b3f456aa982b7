/*
 * String helpers: AreDifferent ignores case under ordinal rules, so "Abc" and "aBC" are not
 * different; the others join their parts in order.
 */
namespace App.Controls
{
    public static class TextOps
    {
        public static bool AreDifferent(string a, string b) => !string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
    }

    public static class TextJoin
    {
        public static string Concat(string a, string b, string c) => a + b + c;
    }

    public static class PropertyRowFactory
    {
        public static string Concat(string a, string b) => a + b;
    }
}
