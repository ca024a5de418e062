/*
 * Tests the address page that the driver gives for the word, bit and system groups. Each test
 * stores a model and an address, opens the page through PageTest and drives it by clicking the
 * page's own key buttons, then reads the text fields or the stored "dev,address". Expected
 * addresses take the forms DB<n>.DBW<w> and X<n>.XBX<w>.<b>. A page's Closed event sets m_closed,
 * and the refusal check needs it to stay false.
 */
using System.Linq;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;
using Xunit;

namespace ComSystem.Drivers.SIES5SIO.Tests
{
    public class DeviceControlTests : PageTest
    {
        /// <summary>
        /// Any page opened in the test sets this, and nothing clears it, so Refused is valid only
        /// while no page has closed.
        /// </summary>
        private bool m_closed;

        /// <summary>
        /// The settings must be in place before Open, because the page fills its fields from them
        /// when it is shown.
        /// </summary>
        private DriverControl OpenDevice(string group, string address)
        {
            Settings["dev,model"] = "0";
            Settings["dev,address"] = address;
            DriverControl page = Open(group);
            page.Closed += delegate { m_closed = true; };
            return page;
        }

        /// <summary>
        /// For example, "X7.XBW12" shows as "X|7|12": the device type, then the number, then the
        /// address.
        /// </summary>
        private static string Fields(DriverControl page)
        {
            return string.Join("|", page.ControlGet("ComboDeviceType").Text, page.ControlGet("EditDBNum").Text,
                page.ControlGet("EditAddress").Text);
        }

        private static void Choose(DriverControl page, int deviceType)
        {
            ((ComboBox)page.ControlGet("ComboDeviceType")).SelectedIndex = deviceType;
        }

        /// <summary>
        /// Clears the field first, so a call with no keys just empties it; "." maps to BtnDot and
        /// each digit to Btn&lt;digit&gt;.
        /// </summary>
        private static void Type(DriverControl page, string field, params string[] keys)
        {
            page.ControlGet(field).Focus();
            Press(page, "BtnClr");
            foreach (string key in keys) {
                Press(page, key == "." ? "BtnDot" : "Btn" + key);
            }
        }

        [Fact]
        public void OpeningShowsTheDeviceTypesAndTheStoredAddress()
        {
            DriverControl word = OpenDevice("guiworddevice", "X7.XBW12");
            Assert.Equal(new object[] { "DB", "X" }, ((ComboBox)word.ControlGet("ComboDeviceType")).Items.Cast<object>());
            Assert.Equal("X|7|12", Fields(word));
            // The word page hides the dot and the hex keys; the bit page below shows the dot but
            // still no BtnF.
            Assert.False(word.ControlGet("BtnDot").Visible || word.ControlGet("BtnA").Visible);

            DriverControl bit = OpenDevice("guibitdevice", "DB3.DBX4.5");
            Assert.Equal("DB|3|4.5", Fields(bit));
            Assert.True(bit.ControlGet("BtnDot").Visible);
            Assert.False(bit.ControlGet("BtnF").Visible);

            DriverControl system = OpenDevice("guidsystemdevice", "DB9.DBW1");
            // The system page offers a single device type.
            Assert.Single(((ComboBox)system.ControlGet("ComboDeviceType")).Items);
        }

        [Fact]
        public void OpeningOnAnEmptyOrUnparsableAddressStoresTheDefault()
        {
            Assert.Equal("DB|2|0", Fields(OpenDevice("guiworddevice", "")));
            Assert.Equal("DB2.DBW0", Settings["dev,address"]);
            // "DB3.DBW4" is a word address, so the bit page cannot parse it and stores the default
            // bit address instead.
            Assert.Equal("DB|2|0.0", Fields(OpenDevice("guibitdevice", "DB3.DBW4")));
            Assert.Equal("DB2.DBX0.0", Settings["dev,address"]);
        }

        [Fact]
        public void KeysEditTheFieldThatTakesInput()
        {
            DriverControl page = OpenDevice("guibitdevice", "X7.XBX12.3");
            TextBox address = (TextBox)page.ControlGet("EditAddress");
            // With no Focus call the keys reach EditAddress, and 4 . 1 leave "4.1" in place of the
            // shown "12.3".
            Press(page, "Btn4", "BtnDot", "Btn1");
            Assert.Equal("4.1", address.Text);
            // A caret after the 4 makes Btn2 insert there (42.1), and BtnBack removes the digit
            // before the caret (4.1).
            address.Select(1, 0);
            Press(page, "Btn2");
            Assert.Equal("42.1", address.Text);
            Press(page, "BtnBack");
            Assert.Equal("4.1", address.Text);
            address.Select(1, 2);
            Press(page, "BtnBack", "BtnBack", "BtnBack");
            Assert.Equal("", address.Text);

            TextBox number = (TextBox)page.ControlGet("EditDBNum");
            number.Focus();
            // With focus on the number and the caret after the 7, Btn9 gives "79".
            number.Select(1, 0);
            Press(page, "Btn9");
            Assert.Equal("79", number.Text);
            Press(page, "BtnClr");
            Assert.Equal("", number.Text);

            address.Focus();
            Press(page, "Btn5");
            // After a device type is chosen the keys go to EditDBNum, not the address that had
            // focus, so Btn3 fills the emptied number while the address keeps its 5.
            Choose(page, 0);
            Assert.True(number.Enabled);
            Press(page, "Btn3");
            Assert.Equal("DB|3|5", Fields(page));
        }

        [Fact]
        public void EntStoresTheCanonicalAddressAndCloses()
        {
            DriverControl word = OpenDevice("guiworddevice", "X7.XBW12");
            Choose(word, 0);
            // Leading zeros are dropped on storing: "005" and "012" give DB5.DBW12.
            Type(word, "EditDBNum", "0", "0", "5");
            Type(word, "EditAddress", "0", "1", "2");
            Press(word, "BtnEnt");
            Assert.Equal("DB5.DBW12", Settings["dev,address"]);
            Assert.True(m_closed);

            DriverControl bit = OpenDevice("guibitdevice", "");
            Choose(bit, 1);
            Type(bit, "EditDBNum", "9");
            // Bit 15 is accepted: X, number 9, word 3, bit 15 give X9.XBX3.15.
            Type(bit, "EditAddress", "3", ".", "1", "5");
            Press(bit, "BtnEnt");
            Assert.Equal("X9.XBX3.15", Settings["dev,address"]);
        }

        [Fact]
        public void EntRefusesAnIncompleteOrWrongAddress()
        {
            // Each case is refused in turn: a dot on a word page, an empty address, an empty
            // number, DB number 1, X number 256 and no device type.
            DriverControl word = OpenDevice("guiworddevice", "DB5.DBW12");
            word.ControlGet("EditAddress").Text = "3.5";
            Refused(word, "EditAddress");
            Type(word, "EditAddress");
            Refused(word, "EditAddress");
            Type(word, "EditDBNum");
            Refused(word, "EditDBNum");
            Type(word, "EditDBNum", "1");
            Refused(word, "EditDBNum");
            Choose(word, 1);
            Type(word, "EditDBNum", "2", "5", "6");
            Refused(word, "EditDBNum");
            Choose(word, -1);
            Refused(word, "ComboDeviceType");

            DriverControl bit = OpenDevice("guibitdevice", "DB5.DBX12.1");
            // On the bit page an address with no bit part is refused.
            Type(bit, "EditAddress", "4");
            Refused(bit, "EditAddress");
        }

        /// <summary>
        /// A refusal keeps the stored address, leaves the page open and puts focus on the field at
        /// fault; the field name is the assertion message.
        /// </summary>
        private void Refused(DriverControl page, string field)
        {
            string stored = (string)Settings["dev,address"];
            Press(page, "BtnEnt");
            Assert.Equal(stored, Settings["dev,address"]);
            Assert.False(m_closed);
            Assert.True(page.ControlGet(field).Focused, field);
        }
    }
}
