// Stand-in for the TV's system_info: each value is a file $VCONF_DIR/system_info/KEY holding an
// integer as text, KEY being the SystemInfoKeye name.
using System.IO;
using Tizen.TV.System.Config;

namespace Tizen.TV.System
{
    public static class system_info
    {
        public static int GetInt(SystemInfoKeye key)
        {
            return int.Parse(File.ReadAllText(Vconf.PathOf("system_info/" + key)));
        }
    }
}

namespace Tizen.TV.System.Config
{
    public enum SystemInfoKeye
    {
        INFOLINK_SERVER_TYPE,
    }
}
