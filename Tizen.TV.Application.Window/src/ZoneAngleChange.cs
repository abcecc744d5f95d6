namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Angle change callback function for zone handler.
    /// </summary>
    /// <param name="data">The user data passed at regsiter_angle_change function call.</param>
    /// <param name="angle">The changed angle.</param>
    public delegate int ZoneAngleChange(System.IntPtr data, int angle);
}
