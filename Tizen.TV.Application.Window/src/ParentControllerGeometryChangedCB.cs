namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Parent Controller Geometry changed event need to notify to vscreen_set_child_controller_geometry
    /// </summary>
    /// <param name="virtualScreenId">virtual screen id which is changed</param>
    /// <param name="virtualScreenParentControllerPid">The process group id of virtual screen parent controller</param>
    /// <param name="virtualScreenChildControllerPid">The process group id of virtual screen child controller</param>
    /// <param name="x">x position where the virutal screen will be located</param>
    /// <param name="y">y position where the virutal screen will be located</param>
    /// <param name="width">Width of Geometry</param>
    /// <param name="height">Height of Geometry</param>
    /// <param name="angle">angle of virtual screen</param>
    public delegate void ParentControllerGeometryChangedCB(int virtualScreenId, int virtualScreenParentControllerPid, int virtualScreenChildControllerPid, int x, int y, int width, int height, int angle);
}
