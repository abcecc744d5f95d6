using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Tizen.TV;
using Tizen.TV.Application.Window;
using Xunit;
using Env = Tizen.TV.Environment;

namespace TizenTvTests
{
    public class EnvironmentTests
    {
        [Fact]
        public void ApiVersionIsReadFromTheSettings()
        {
            VersionInfo version = Env.TizenApiVersion;

            // 4.0.1 is the API version the test settings supply.
            Assert.Equal(new uint[] { 4, 0, 1 }, new[] { version.Major, version.Minor, version.Micro });
            Assert.Equal("4.0.1", version.ToString());
        }

        [Fact]
        public void VersionsAreComparedMajorMinorMicro()
        {
            Assert.True(Env.IsCompatibleApiVersion("3.0.2"));
            Assert.True(Env.IsCompatibleApiVersion(new VersionInfo(Env.TizenApiVersion)));
            // The first argument is the required version and the second the available one,
            // compared major, then minor, then micro. In 3.1.2 against 4.0.1, the major 4 decides,
            // even though minor 0 is below 1.
            Assert.True(VersionInfo.IsCompatible("3.0.2", "3.1.0"));
            Assert.False(VersionInfo.IsCompatible("3.0.2", "3.0.1"));
            Assert.True(VersionInfo.IsCompatible("3.1.2", "4.0.1"));
            Assert.False(VersionInfo.IsCompatible("5.0.0", "4.0.1"));
        }

        [Fact]
        public void MalformedVersionGivesArgumentException()
        {
            // A version needs exactly three numeric parts; "3.0" and "4.x.1" are both rejected.
            Assert.Throws<ArgumentException>(() => Env.IsCompatibleApiVersion("3.0"));
            Assert.Throws<ArgumentException>(() => VersionInfo.IsCompatible("3.0.0", "4.x.1"));
        }

        [Fact]
        public void UnsetVersionKeyMakesEnvironmentUnusable()
        {
            // Taken while settings exist, so this copy of Environment is already initialized
            // before they are removed.
            SmartHubConfig config = Env.SmartHubConfig;
            // The version is read once per process, so a fresh copy of the library is loaded.
            TestSettings.WithoutSettings(() =>
            {
                // A collectible context lets the second copy run its static initializer without
                // settings and then be unloaded.
                var context = new AssemblyLoadContext("unset-version", isCollectible: true);
                Type environment = context.LoadFromAssemblyPath(typeof(Env).Assembly.Location).GetType("Tizen.TV.Environment");
                // Reflection wraps the failed static initializer: TargetInvocationException around
                // TypeInitializationException.
                var error = Assert.Throws<TargetInvocationException>(() => environment.GetProperty("TizenApiVersion").GetValue(null));
                Assert.IsType<TypeInitializationException>(error.InnerException);
                context.Unload();
            });
            // A failure in the other copy must not turn off privilege checks in this one.
            AssertProductInfoStillChecked(config);
        }

        [Fact]
        public void FailedSettingsReadsKeepPrivilegeChecks()
        {
            SmartHubConfig config = Env.SmartHubConfig;
            TestSettings.WithoutSettings(() =>
            {
                // Without settings, Country throws a plain Exception and Server an IOException.
                Assert.Throws<Exception>(() => config.Country);
                AssertProductInfoStillChecked(config);
                Assert.ThrowsAny<IOException>(() => config.Server);
                AssertProductInfoStillChecked(config);
            });
        }

        /// <summary>
        /// Copying a SmartHubConfig checks the product info privilege, so a denied privilege throws
        /// from the copy constructor.
        /// </summary>
        private static void AssertProductInfoStillChecked(SmartHubConfig config)
        {
            TestSettings.WithoutPrivilege("http://developer.quavilor.com/privilege/productinfo",
                () => Assert.Throws<UnauthorizedAccessException>(() => new SmartHubConfig(config)));
        }

        [Fact]
        public void SmartHubConfigGivesCountryAndServerType()
        {
            SmartHubConfig config = Env.SmartHubConfig;

            Assert.Equal("US", config.Country);
            Assert.Equal(SmartHubConfig.ServerType.Developement, config.Server);
        }

        [Fact]
        public void SmartHubConfigNeedsProductInfoPrivilege()
        {
            SmartHubConfig config = Env.SmartHubConfig;

            TestSettings.WithoutPrivilege("http://developer.quavilor.com/privilege/productinfo",
                () => Assert.Throws<UnauthorizedAccessException>(() => new SmartHubConfig(config)));
        }

        [Fact]
        public void KeyCodesAndNamesMapBothWays()
        {
            KeyCode keys = KeyCode.Instance();

            // Names map one code each way: KeyOK is named "Return", and "XF86Back" gives
            // KeyReturn.
            Assert.Equal("Return", keys.GetKeyName(KeyCode.KeyOK));
            Assert.Equal(KeyCode.KeyReturn, keys.GetKeyCode("XF86Back"));
            // 600 is in range but has no name, so null; KeyMax itself is out of range and throws,
            // and name lookup is case-sensitive.
            Assert.Null(keys.GetKeyName(600));
            Assert.Throws<ArgumentOutOfRangeException>(() => keys.GetKeyCode("xf86back"));
            Assert.Throws<ArgumentOutOfRangeException>(() => keys.GetKeyName(KeyCode.KeyMax));
        }
    }
}
