// Stand-in for the TV's settings store (vconf), file-backed: key "db/a/b" is the file
// $VCONF_DIR/db/a/b holding the value as text. VCONF_DIR is read at each use.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tizen.TV.System
{
    public static class Vconf
    {
        public delegate void VconfCallBack(IntPtr node, IntPtr userData);

        private static readonly Dictionary<(string, VconfCallBack), FileSystemWatcher> watchers =
            new Dictionary<(string, VconfCallBack), FileSystemWatcher>();

        internal static string PathOf(string key)
        {
            return Path.Combine(global::System.Environment.GetEnvironmentVariable("VCONF_DIR") ?? "", key);
        }

        /// <exception cref="ArgumentNullException">Thrown when the key is not set.</exception>
        public static string GetString(string key)
        {
            string path = PathOf(key);
            if (!File.Exists(path))
                throw new ArgumentNullException(key, "vconf key is not set");
            return File.ReadAllText(path).TrimEnd('\n');
        }

        /// <summary>
        /// Calls the callback on each change of the key's file, whoever writes it. Returns 0, or -1
        /// when the same callback already watches the key.
        /// </summary>
        public static int NotifyKeyChanged(string key, VconfCallBack callback, IntPtr userData)
        {
            string path = PathOf(key);
            lock (watchers)
            {
                if (callback == null || watchers.ContainsKey((key, callback)))
                    return -1;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
                FileSystemEventHandler changed = (sender, e) => callback(IntPtr.Zero, userData);
                watcher.Changed += changed;
                watcher.Created += changed;
                watcher.Renamed += (sender, e) => callback(IntPtr.Zero, userData);
                watcher.EnableRaisingEvents = true;
                watchers[(key, callback)] = watcher;
            }
            return 0;
        }

        /// <summary>
        /// Stops the callback's watch of the key. Returns 0, or -1 when it did not watch it.
        /// </summary>
        public static int IgnoreKeyChanged(string key, VconfCallBack callback)
        {
            lock (watchers)
            {
                if (callback == null || !watchers.Remove((key, callback), out FileSystemWatcher watcher))
                    return -1;
                watcher.Dispose();
            }
            return 0;
        }
    }
}
