// Stand-in for the program's hidden numeric constants, which are not part of this code.
// It decodes nothing: every number yields 0 (or 0.0).
namespace App.Controls
{
    public static class AutomationValueLookup
    {
        public static int GetInt(int id) => 0;

        public static double GetDouble(int id) => 0.0;
    }
}
