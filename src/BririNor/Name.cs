namespace BririNor
{
    /// <summary>
    /// Source-language names of the program's parts, translated through CultureUtil.
    /// </summary>
    public static class Name
    {
        public const string Grid = "表格";
        public const string Report = "报告";
        public const string Message = "消息";
    }

    public static class L
    {
        public const string LevelTips = "{0}级";
    }
}
