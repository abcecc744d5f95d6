using System.Runtime.InteropServices;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// A struct representing Window Coordinates
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VirtualScreenRect
    {
        /// <summary>
        /// X position of virtual screen coordinates
        /// </summary>
        public int x;
        /// <summary>
        /// Y position of virtual screen coordinates
        /// </summary>
        public int y;
        /// <summary>
        /// Width of virtual screen.
        /// </summary>
        public int width;
        /// <summary>
        /// Height of virtual screen.
        /// </summary>
        public int height;
    }
}
