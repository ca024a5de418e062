/*
 * Adjusts the base serial-port page for this driver. The constructor replaces the baud list with
 * seven speeds, disables panel2, lbLength and the XON/XOFF option, hides the station fields and
 * moves the default button. DoDataExchange then copies values between these controls and "[sio],"
 * keys, with bSave choosing the direction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Drawing;

using ComSystem.BaseClasses.EditDriver;
using ComSystem.BaseClasses.EditDriver.Interface;

namespace ComSystem.Drivers.SIES5SIO
{
    public class PortSIOControl : ComSystem.BaseClasses.EditDriver.PortSIOControl
    {
        private System.ComponentModel.IContainer components;

        public PortSIOControl()
        {
            InitializeComponent();

            // ControlGet looks up a control by name, and the cast assumes it is a ComboBox.
            ComboBox cbSpeed = (ComboBox)ControlGet("cbSpeed");
            cbSpeed.Items.Clear();
            cbSpeed.Items.AddRange(new object[] {
                    "2400",
                    "4800",
                    "9600",
                    "19200",
                    "38400",
                    "57600",
                    "115200"
                });

            ControlEnable("panel2", false);

            ControlEnable("lbLength", false);
            ControlEnable("rdFlowXONXOFF", false);

            ControlShow("lbStation", false);
            ControlShow("udStation", false);

            Button bnDefault = (Button)ControlGet("bnDefault");
            // Puts the button in the bottom-right corner. For example, a 400x300 page with a 75x23
            // button gives a location of (325, 277). Size comes from InitializeComponent, so this
            // must run after it.
            Point vPt = new Point(Size.Width - bnDefault.Size.Width,
                Size.Height - bnDefault.Size.Height);
            bnDefault.Location = vPt;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the page's own properties from this type's resources under "$this." keys,
        /// including the Size used for button placement.
        /// </summary>
        private void InitializeComponent()
        {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
      this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
      this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "PortSIOControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

    }
        #region DoDataExchange

        public override uint DoDataExchange(bool bSave)
        {
            #region Property

            // SIO
            DDX_Radio(bSave, "rdRS232c", "[sio]," + "siotype", "1");
            // Each radio shares one key with its siblings and carries its own code. When saving, a
            // checked radio writes its code; when loading, the radio whose code matches is
            // selected.
            DDX_Radio(bSave, "rdRS422_2", "[sio]," + "siotype", "2");
            DDX_Radio(bSave, "rdRS422_4", "[sio]," + "siotype", "4");

            // These seven codes line up by position with the seven speeds in the constructor. For
            // example, index 2 is "9600" on screen and "0096" in storage.
            DDX_Combo(bSave, "cbSpeed", "[sio]," + "speed", new string[] { 
                                        "0024",    "0048",   "0096",  
                                        "0192",    "0384",   "0576",  "1152"});

            // Only the 8-bit length is mapped, since the length choice is disabled in the
            // constructor.
            DDX_Radio(bSave, "rdLength8", "[sio]," + "length", "2");
            DDX_Radio(bSave, "rdParityNone", "[sio]," + "parity", "1");
            DDX_Radio(bSave, "rdParityEven", "[sio]," + "parity", "2");
            DDX_Radio(bSave, "rdParityOdd", "[sio]," + "parity", "4");

            DDX_Radio(bSave, "rdStop1", "[sio]," + "stop", "1");
            DDX_Radio(bSave, "rdStop2", "[sio]," + "stop", "2");

            DDX_Radio(bSave, "rdFlowNone", "[sio]," + "flow", "1");
            // XON/XOFF has no mapping because its radio is disabled in the constructor.
            DDX_Radio(bSave, "rdFlowEr", "[sio]," + "flow", "4");

            // Timeout, retry and transmit wait go through the text exchange under their own keys.
            DDX_Text(bSave, "udTimeout", "[sio]," + "timeout");
            DDX_Text(bSave, "udRetry", "[sio]," + "retry");
            DDX_Text(bSave, "udTxWait", "[sio]," + "txwait");

            #endregion

            // Returns 0 on every call.
            return 0;
        }

        #endregion
     
    }
}
