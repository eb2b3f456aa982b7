using System.Windows;

namespace App.Controls
{
    public static class agg
    {
        public static BririNor.App gci(Application application) => (BririNor.App)application;
    }
}
