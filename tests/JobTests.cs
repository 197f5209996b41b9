using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZendaRen.Tests
{
    public class JobTests
    {
        [Fact]
        public void StartDefaultsSettingsResetsRelayListsChannelAndWaitsForTheTick()
        {
            Registry.CurrentUser.DeleteSubKeyTree(App.REGISTRY_SUBKEY, false);
            bool bAgreeBeforeTick = true;
            using (App a = new App(f =>
            {
                bAgreeBeforeTick = App.Get<Button>(f, "buttonAgree").Enabled;
                App.Agree(f);
            }))
            {
                Assert.False(bAgreeBeforeTick);
                Assert.True(a.Main.Visible);
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(App.REGISTRY_SUBKEY))
                {
                    Assert.Equal(1, k.GetValue("TemperatureMode"));
                    Assert.Equal(1, k.GetValue("Language"));
                }
                Assert.Contains("RELAY 7 0", a.Output);
                Assert.Equal("Peak USB, Channel #1", FormMain.listDataPeakCANAvailableInterfaces.Items[0]);
                Assert.Equal("Offline", a.Text("statusbarMainConnection"));
                Assert.True(App.Get<Button>(a.Main, "buttonOnline").Enabled);
                Assert.False(App.Get<Button>(a.Main, "buttonOffline").Enabled);
            }
        }

        [Fact]
        public void StartNoticeDeclinedClosesTheProgram()
        {
            using (App a = new App(f => App.Get<Button>(f, "buttonDontAgree").PerformClick()))
            {
                Assert.False(a.Main.Visible);
            }
        }
    }
}
