// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// the base of a driver's page, with data exchange between its controls and the driver's settings.
using System;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver.Interface;

namespace ComSystem.BaseClasses.EditDriver
{
    public class DriverControl : UserControl, IDriverControl
    {
        protected DriverAPI m_api;
        private string m_group;

        public event EventHandler Closed;

        public DriverAPI DriverAPIs
        {
            get { return m_api; }
            set { m_api = value; }
        }

        public virtual string Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        /// <summary>
        /// Loads the controls from the settings (bSave false) or stores them (bSave true); 0 on success.
        /// </summary>
        public virtual uint DoDataExchange(bool bSave)
        {
            return 0;
        }

        public uint UpdateData(bool bSave)
        {
            return DoDataExchange(bSave);
        }

        public void PerformClosed(object sender, EventArgs e)
        {
            if (Closed != null) {
                Closed(sender, e);
            }
        }

        public virtual string GetSummary()
        {
            return string.Empty;
        }

        /// <summary>
        /// The child control of that name at any depth, null when there is none.
        /// </summary>
        public Control ControlGet(string name)
        {
            Control[] found = Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        public void ControlEnable(string name, bool enable)
        {
            ControlGet(name).Enabled = enable;
        }

        public void ControlShow(string name, bool show)
        {
            ControlGet(name).Visible = show;
        }

        protected void DDX_Radio(bool bSave, string name, string key, string value)
        {
            RadioButton radio = (RadioButton)ControlGet(name);
            if (!bSave) {
                if (value.Equals(m_api[key])) {
                    radio.Checked = true;
                }
            } else if (radio.Checked) {
                m_api[key] = value;
            }
        }

        protected void DDX_Combo(bool bSave, string name, string key, string[] values)
        {
            ComboBox combo = (ComboBox)ControlGet(name);
            if (!bSave) {
                combo.SelectedIndex = Array.IndexOf(values, m_api[key]);
            } else if (combo.SelectedIndex >= 0) {
                m_api[key] = values[combo.SelectedIndex];
            }
        }

        protected void DDX_Text(bool bSave, string name, string key)
        {
            Control control = ControlGet(name);
            if (!bSave) {
                control.Text = Convert.ToString(m_api[key]);
            } else if (control.Text.Length > 0) {
                m_api[key] = control.Text;
            }
        }

        /// <summary>
        /// Shows the stored settings as the page opens, as a dialog does.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UpdateData(false);
            base.OnLoad(e);
        }
    }
}
