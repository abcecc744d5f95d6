using System;
using System.IO;
using Xunit;

// The tests share the process's stand-ins and the libraries' singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TizenTvTests
{
    /// <summary>
    /// Helpers for the settings of the test process: a privilege list without one privilege, an
    /// empty settings store, and a wait for an event raised on another thread.
    /// </summary>
    internal static class TestSettings
    {
        /// <summary>
        /// Runs the action with the privilege removed from the granted list, then grants it again.
        /// </summary>
        public static void WithoutPrivilege(string privilege, Action action)
        {
            string granted = Environment.GetEnvironmentVariable("CYNARA_PRIVILEGES");
            string reduced = Path.GetTempFileName();
            File.WriteAllLines(reduced, Array.FindAll(File.ReadAllLines(granted), line => line != privilege));
            Environment.SetEnvironmentVariable("CYNARA_PRIVILEGES", reduced);
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("CYNARA_PRIVILEGES", granted);
                File.Delete(reduced);
            }
        }

        /// <summary>
        /// Runs the action with the settings store pointed at an empty folder, then restores it.
        /// </summary>
        public static void WithoutSettings(Action action)
        {
            string settings = Environment.GetEnvironmentVariable("VCONF_DIR");
            Environment.SetEnvironmentVariable("VCONF_DIR", Path.GetTempPath() + Guid.NewGuid());
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("VCONF_DIR", settings);
            }
        }

        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                System.Threading.Thread.Sleep(50);
            return condition();
        }
    }
}
