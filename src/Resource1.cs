using System.Drawing;

namespace DIS_SCAN
{
    /// <summary>
    /// The browse buttons' image. The original art is missing: EXPLORER is a blank placeholder.
    /// </summary>
    internal static class Resource1
    {
        internal static Bitmap EXPLORER
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
