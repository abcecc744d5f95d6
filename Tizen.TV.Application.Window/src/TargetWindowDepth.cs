namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for Target Window Depth
    /// </summary>
    public enum TargetWindowDepth
    {
        /// <summary>
        ///Use 'ARGB32' in all Tizen Window Types
        /// </summary>
        Depth32 = 0,

        /// <summary>
        ///Use 'RGB24' in all Tizen Window Types
        /// </summary>
        Depth24 = 1,

        /// <summary>
        /// Use mode by the current visual depth mode on EWL
        /// </summary>
        All = 2
    }
}
