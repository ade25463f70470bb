using System.Drawing;

namespace Nova1200.Properties
{
    /// <summary>
    /// The images of the buttons and menu items. The pictures are not available: each one is a
    /// blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Add { get { return Blank(); } }
        internal static Bitmap Copy { get { return Blank(); } }
        internal static Bitmap Edit { get { return Blank(); } }
        internal static Bitmap Delete { get { return Blank(); } }
        internal static Bitmap FileSave { get { return Blank(); } }
        internal static Bitmap Cancel { get { return Blank(); } }
        internal static Bitmap help { get { return Blank(); } }
        internal static Bitmap Printer { get { return Blank(); } }
        internal static Bitmap Ok { get { return Blank(); } }

        private static Bitmap Blank()
        {
            return new Bitmap(32, 32);
        }
    }
}
