using System;
using System.IO;
using System.Linq;
using WelraNia.Administration.Console;
using WelraNia.UI.Common.Utilities;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The administration console as the interactive viewer's Organize profiles opens it.</summary>
    public class ViewerProfilesTests
    {
        public ViewerProfilesTests()
        {
            string home = TestImages.NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(home, "kcio"));
        }

        [Fact]
        public void OrganizeProfilesOpensTheConsoleOnItsProfilesPanelWhereTheScanConsoleOpensItOnAbout()
        {
            // The options of the viewer's Organize profiles, then those of the scan console's app menu.
            var viewer = new AppStartupOptions((Galtarix.CondorCentral.ICondorAll)null, null, "Office 2010 Blue", null);
            var scanConsole = new AppStartupOptions((Galtarix.CondorCentral.ICondorAll)null, null, null, "Office 2010 Blue");
            foreach (var start in new[] { Tuple.Create(viewer, "Profiles"), Tuple.Create(scanConsole, "About") })
            {
                using (var console = new AdminConsoleForm(start.Item1))
                {
                    Assert.Equal(8, console.Panels.Count);
                    Assert.Equal(start.Item2, console.Panels.Single(p => p.Control != null).Title);
                }
            }
        }
    }
}
