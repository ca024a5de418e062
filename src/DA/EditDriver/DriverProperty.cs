/*
 * Builds this driver's property-page controls from editor group keys and reads display strings
 * from the resource set named by this class's namespace plus ".String". NewGUI creates the
 * matching control, then gives it the driver APIs for the driver ID and the group key.
 * GetPropertySummary uses NewGUI for the SIO summary, so that summary comes from a fully set-up
 * control. Unknown groups and keys return null.
 */
using System;
using System.Reflection;
using System.Resources;

using ComSystem.BaseClasses.EditDriver;
using ComSystem.BaseClasses.EditDriver.Interface;

using Debug = System.Diagnostics.Debug;

namespace ComSystem.Drivers.SIES5SIO
{
    public class DriverProperty : ComSystem.BaseClasses.EditDriver.DriverProperty
    {
        public DriverProperty()
        {
        }

        #region IDriverProperty Members

        public override IDriverControl NewGUI(uint DriverID, string Group)
        {
            IDriverControl control = null;

            // The three device groups share one DeviceControl. "guimachinesio" uses the base
            // class's page, and any other group leaves control null.
            switch (Group) {
            case "guidsystemdevice":
            case "guiworddevice":
            case "guibitdevice":
                control = new DeviceControl();

                break;

            case "guiportsio":
                control = new PortSIOControl();
                break;

            case "guimachinesio":
                control = base.NewGUI(DriverID, Group);
                break;

            default:
                break;
            }

            // Setting the properties below on a null control would throw, and base.NewGUI may also
            // return null.
            if (control == null) {
                return null;
            }

            ((DriverControl)control).DriverAPIs = this.DriverAPIs(DriverID);

            // Set Group
            ((DriverControl)control).Group = Group;

            return control;
        }

        /// <summary>
        /// Adds nothing to the base class; every answer comes from its implementation.
        /// </summary>
        public override uint InQuiry(uint DriverID, string Key)
        {
            return base.InQuiry(DriverID, Key);
        }

        /// <summary>
        /// プロパティ画面でのサマリ表示文字列を取得する
        /// </summary>
        /// <param name="DriverID">ドライバID</param>
        public override object GetPropertySummary(uint DriverID, string strKey)
        {
            DriverControl control = null;

            switch (strKey) {
            case "[node,summary]":
                // The resource base name here is "ComSystem.Drivers.SIES5SIO.String", looked up in
                // this assembly. The node summary is the fixed "SmryString" entry, not text built
                // by a control.
                String driverMng = String.Format("{0}.String", this.GetType().Namespace);
                ResourceManager rmDriver = new ResourceManager(driverMng, Assembly.GetExecutingAssembly());

                return rmDriver.GetString("SmryString");

            case "[sio,summary]":
                // NewGUI has already attached DriverAPIs and Group to this port control, so
                // GetSummary can read the stored SIO settings.
                control = this.NewGUI(DriverID, "guiportsio") as DriverControl;
                break;

            default:
                break;
            }

            if (control == null) {
                return null;
            }

            return control.GetSummary();
        }

        /// <summary>
        /// ドライバ名を返す
        /// </summary>
        public override object GetPropertyName(uint DriverID)
        {
            // Reads the same resource set as the summary, taking its "Name" entry.
            String driverMng = String.Format("{0}.String", this.GetType().Namespace);
            ResourceManager rmDriver = new ResourceManager(driverMng, Assembly.GetExecutingAssembly());

            return rmDriver.GetString("Name");
        }

        /// <summary>
        /// メーカー名を返す
        /// </summary>
        /// <returns>メーカー名</returns>
        public override object GetPropertyMakerName(uint DriverID)
        {
            // Reads the "MakerName" entry from that same resource set.
            String driverMng = String.Format("{0}.String", this.GetType().Namespace);
            ResourceManager rmDriver = new ResourceManager(driverMng, Assembly.GetExecutingAssembly());

            return rmDriver.GetString("MakerName");
        }
        #endregion
    }
}
