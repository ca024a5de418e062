/*
 * Checks the driver's entry object: which page each group name yields and how the page is tied to
 * the driver 1 settings, InQuiry's numeric answers, and the fixed name and node texts.
 */
using ComSystem.BaseClasses.EditDriver;
using Xunit;

namespace ComSystem.Drivers.SIES5SIO.Tests
{
    public class DriverPropertyTests : PageTest
    {
        [Fact]
        public void NewGUIHandsOutThePageOfEachGroup()
        {
            // The unqualified PortSIOControl is looked up in ComSystem.Drivers.SIES5SIO before the
            // using directive, so guiportsio expects that namespace's page, while guimachinesio
            // names the SDK's generic page in full.
            foreach (string group in new[] { "guidsystemdevice", "guiworddevice", "guibitdevice", "guiportsio", "guimachinesio" }) {
                DriverControl page = Open(group);
                Assert.True(page.Visible);
                Assert.Same(Settings, page.DriverAPIs);
                Assert.Equal(group, page.Group);
                Assert.IsType(group == "guiportsio" ? typeof(PortSIOControl)
                    : group == "guimachinesio" ? typeof(ComSystem.BaseClasses.EditDriver.PortSIOControl)
                    : typeof(DeviceControl), page);
            }
            // An unknown group gives no page.
            Assert.Null(Driver.NewGUI(1, "guiother"));
        }

        [Fact]
        public void InQuiryAnswersTheStoredNumber()
        {
            Settings["[sio],retry"] = "3";
            Assert.Equal(3u, Driver.InQuiry(1, "[sio],retry"));
            // A key that was never stored reads as 0.
            Assert.Equal(0u, Driver.InQuiry(1, "[sio],txwait"));

            // Saving a port page opened on empty settings returns 0 and leaves the timeout reading
            // 0.
            Assert.Equal(0u, Open("guiportsio").UpdateData(true));
            Assert.Equal(0u, Driver.InQuiry(1, "[sio],timeout"));
        }

        [Fact]
        public void NamesAndNodeSummaryComeFromTheDriversTexts()
        {
            Assert.Equal("Siemens S5 SIO", Driver.GetPropertyName(1));
            Assert.Equal("Siemens", Driver.GetPropertyMakerName(1));
            Assert.Equal("Siemens S5 PLC over a serial line", Driver.GetPropertySummary(1, "[node,summary]"));
            // A summary key the driver does not know gives null.
            Assert.Null(Driver.GetPropertySummary(1, "[other,summary]"));
        }
    }
}
