using System;

namespace GTBStudio.Lib
{
    /// <summary>
    /// An error of the program with a numeric code (HResult) or the place it was raised.
    /// </summary>
    public class GException : Exception
    {
        public GException(int code, Exception innerException, string caption)
            : base(caption, innerException)
        {
            HResult = code;
        }

        public GException(string message, int lineNumber, string memberName, string filePath)
            : base(message)
        {
            LineNumber = lineNumber;
            MemberName = memberName;
            FilePath = filePath;
        }

        public int LineNumber { get; }
        public string MemberName { get; }
        public string FilePath { get; }
    }
}
