using System.Linq;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Settings given as a user gives them, the way the example's arguments are.</summary>
    internal static class UserSettings
    {
        /// <summary>Applies each "Tag=value" (each must be accepted), then checks states and configures.</summary>
        public static HostSession Apply(HostSession host, params string[] settings)
        {
            foreach (var setting in settings.Select(s => s.Split('=')))
            {
                Assert.Null(host.Apply(setting[0], null, setting[1]));
            }

            host.CheckStates();
            host.Configure();
            return host;
        }
    }
}
