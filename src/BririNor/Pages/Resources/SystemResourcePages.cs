/*
 * Page layouts numbered from 1, so the default value 0 names neither page.
 */
namespace BririNor.Pages.Resources
{
    public enum SystemResourcePages
    {
        Multiple = 1,
        AllInOne = 2,
    }
}
