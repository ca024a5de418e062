/*
 * Tests the serial-port page that the driver gives for guiportsio, and the "[sio,summary]" text.
 * They cover the page's offered choices and disabled parts, how stored codes map to controls in
 * both directions, and the summary built from the codes. Store writes values in s_keys order under
 * "[sio],"+key, so a shorter list sets only the leading keys.
 */
using System.Linq;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;
using Xunit;

namespace ComSystem.Drivers.SIES5SIO.Tests
{
    public class PortSIOControlTests : PageTest
    {
        /// <summary>
        /// The order matters: Store and the saved-values check both index this list.
        /// </summary>
        private static readonly string[] s_keys = { "siotype", "speed", "length", "parity", "stop", "flow", "timeout", "retry", "txwait" };

        private void Store(params string[] values)
        {
            for (int i = 0; i < values.Length; i++) {
                Settings["[sio]," + s_keys[i]] = values[i];
            }
        }

        private static bool Checked(DriverControl page, string radio)
        {
            return ((RadioButton)page.ControlGet(radio)).Checked;
        }

        [Fact]
        public void PortPageOffersTheSIES5Settings()
        {
            DriverControl page = Open("guiportsio");
            Assert.Equal(new[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" },
                ((ComboBox)page.ControlGet("cbSpeed")).Items.Cast<string>());
            // The data length is fixed, XON/XOFF flow cannot be chosen, and the station field is
            // hidden.
            Assert.False(page.ControlGet("panel2").Enabled || page.ControlGet("lbLength").Enabled);
            Assert.False(page.ControlGet("rdFlowXONXOFF").Enabled);
            Assert.False(page.ControlGet("lbStation").Visible || page.ControlGet("udStation").Visible);
            Control bnDefault = page.ControlGet("bnDefault");
            // The page ends exactly at the bottom-right corner of the Default button.
            Assert.Equal(page.Size, new System.Drawing.Size(bnDefault.Right, bnDefault.Bottom));
        }

        [Fact]
        public void PortPageLoadsAndSavesTheStoredCodes()
        {
            // Codes traced here: siotype 4 is RS-422 4-wire, speed 1152 is 115200 bps, length 2 is
            // 8 bit, parity 2 is Even, stop 2 is 2 bits and flow 4 is ER.
            Store("4", "1152", "2", "2", "2", "4", "3000", "3", "10");
            DriverControl page = Open("guiportsio");
            Assert.True(Checked(page, "rdRS422_4") && Checked(page, "rdLength8") && Checked(page, "rdParityEven")
                && Checked(page, "rdStop2") && Checked(page, "rdFlowEr"));
            Assert.Equal("115200", page.ControlGet("cbSpeed").Text);
            Assert.Equal("3000", page.ControlGet("udTimeout").Text);

            ((RadioButton)page.ControlGet("rdRS232c")).Checked = true;
            ((ComboBox)page.ControlGet("cbSpeed")).SelectedIndex = 2;
            ((RadioButton)page.ControlGet("rdParityOdd")).Checked = true;
            ((RadioButton)page.ControlGet("rdStop1")).Checked = true;
            ((RadioButton)page.ControlGet("rdFlowNone")).Checked = true;
            page.ControlGet("udRetry").Text = "5";
            Assert.Equal(0u, page.UpdateData(true));
            // Saving writes all nine keys: RS-232C as 1, list index 2 (9600) as "0096", Odd as 4,
            // one stop bit and no flow as 1 each, retry 5; timeout and txwait keep their loaded
            // values.
            Assert.Equal(new[] { "1", "0096", "2", "4", "1", "1", "3000", "5", "10" },
                s_keys.Select(key => (string)Settings["[sio]," + key]));
        }

        [Fact]
        public void SioSummaryFollowsTheSettings()
        {
            // No page is opened here; the summary comes from the stored codes alone, for example
            // siotype 2 as RS-422 2-wire, speed "0024" as 2400 and parity 4 as Odd.
            Store("1", "0192", "2", "1", "1", "1");
            Assert.Equal("RS-232C, 19200 bps, 8 bit, parity None, stop 1 bit, flow None",
                Driver.GetPropertySummary(1, "[sio,summary]"));
            Store("2", "0024", "2", "4", "2", "4");
            Assert.Equal("RS-422 2-wire, 2400 bps, 8 bit, parity Odd, stop 2 bits, flow ER",
                Driver.GetPropertySummary(1, "[sio,summary]"));
        }
    }
}
