using System;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// Writes the program's log file under AppDataPath.
    /// </summary>
    public static class Logger
    {
        public static void E(string message, string category, string caption)
        {
            throw new NotImplementedException();
        }
    }

    public static class ImageSources
    {
        public static ImageSource StaticYImageSources(string path)
        {
            throw new NotImplementedException();
        }
    }

    public class WindowAnimation
    {
        public static WindowAnimation StaticWindowAnimation { get; } = new WindowAnimation();

        public void Load()
        {
            throw new NotImplementedException();
        }

        public void Unload()
        {
            throw new NotImplementedException();
        }
    }
}
