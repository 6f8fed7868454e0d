/*
 * Creates uniquely named temporary folders and writes single-color PNG images of a given size into
 * them, giving tests real image files to import.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WelraNia.Tests
{
    /// <summary>Makes small image files in a fresh temporary folder.</summary>
    internal static class TestImages
    {
        public static string NewFolder()
        {
            // The GUID in "N" format has no hyphens and gives each call its own folder under one
            // shared parent.
            string dir = Path.Combine(Path.GetTempPath(), "wn-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Write(string dir, string name, int width, int height, Color color)
        {
            string path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(width, height))
            {
                // Every pixel gets the one color, and the file is PNG whatever extension the name
                // has.
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }
    }
}
