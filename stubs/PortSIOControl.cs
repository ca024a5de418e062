// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// the editor's generic serial-port page, its controls laid out in code.
using System.Windows.Forms;

namespace ComSystem.BaseClasses.EditDriver
{
    public class PortSIOControl : DriverControl
    {
        public PortSIOControl()
        {
            AddRadioBox("gbSio", "SIO type", 8, 8,
                "rdRS232c", "RS-232C", "rdRS422_2", "RS-422 2-wire", "rdRS422_4", "RS-422 4-wire");
            AddRadioBox("gbParity", "Parity", 8, 104, "rdParityNone", "None", "rdParityEven", "Even", "rdParityOdd", "Odd");
            AddRadioBox("gbFlow", "Flow", 8, 200, "rdFlowNone", "None", "rdFlowEr", "ER", "rdFlowXONXOFF", "XON/XOFF");
            AddRadioBox("gbStop", "Stop bits", 156, 96, "rdStop1", "1 bit", "rdStop2", "2 bits");

            Add<Label>(this, "lbSpeed", "Speed", 156, 12, 60);
            Add<ComboBox>(this, "cbSpeed", "", 220, 8, 84).DropDownStyle = ComboBoxStyle.DropDownList;

            Panel panel2 = Add<Panel>(this, "panel2", "", 156, 40, 148);
            panel2.Height = 48;
            Add<Label>(panel2, "lbLength", "Data length", 0, 4, 76);
            Add<RadioButton>(panel2, "rdLength8", "8 bit", 80, 0, 64);

            AddNumber("lbTimeout", "Timeout", "udTimeout", 172);
            AddNumber("lbRetry", "Retry", "udRetry", 196);
            AddNumber("lbTxWait", "Send wait", "udTxWait", 220);
            AddNumber("lbStation", "Station", "udStation", 244);

            Add<Button>(this, "bnDefault", "Default", 240, 272, 72).Height = 28;
            Size = new System.Drawing.Size(312, 300);
        }

        /// <summary>
        /// The settings as the page shows them: SIO type, speed, data length, parity, stop bits, flow.
        /// </summary>
        public override string GetSummary()
        {
            UpdateData(false);
            return string.Format("{0}, {1} bps, {2}, parity {3}, stop {4}, flow {5}", CheckedText("gbSio"),
                ControlGet("cbSpeed").Text, CheckedText("panel2"), CheckedText("gbParity"),
                CheckedText("gbStop"), CheckedText("gbFlow"));
        }

        private string CheckedText(string box)
        {
            foreach (Control control in ControlGet(box).Controls) {
                RadioButton radio = control as RadioButton;
                if (radio != null && radio.Checked) {
                    return radio.Text;
                }
            }
            return "";
        }

        private void AddRadioBox(string name, string text, int x, int y, params string[] radios)
        {
            GroupBox box = Add<GroupBox>(this, name, text, x, y, 140);
            box.Height = 24 + 11 * radios.Length;
            for (int i = 0; i < radios.Length; i += 2) {
                Add<RadioButton>(box, radios[i], radios[i + 1], 8, 18 + 11 * i, 124);
            }
        }

        private void AddNumber(string label, string text, string name, int y)
        {
            Add<Label>(this, label, text, 156, y + 4, 76);
            Add<NumericUpDown>(this, name, "", 236, y, 68).Maximum = ushort.MaxValue;
        }

        private static T Add<T>(Control parent, string name, string text, int x, int y, int width)
            where T : Control, new()
        {
            T control = new T();
            control.Name = name;
            control.Text = text;
            control.SetBounds(x, y, width, 20);
            parent.Controls.Add(control);
            return control;
        }
    }
}
