// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// the base of a driver's entry, keeping one settings object per driver.
using System;
using System.Collections.Generic;

using ComSystem.BaseClasses.EditDriver.Interface;

namespace ComSystem.BaseClasses.EditDriver
{
    public abstract class DriverProperty : IDriverProperty
    {
        private readonly Dictionary<uint, DriverAPI> m_apis = new Dictionary<uint, DriverAPI>();

        /// <summary>
        /// The settings of driver DriverID, the same object on every call.
        /// </summary>
        public DriverAPI DriverAPIs(uint DriverID)
        {
            DriverAPI api;
            if (!m_apis.TryGetValue(DriverID, out api)) {
                api = new DriverAPI();
                m_apis[DriverID] = api;
            }
            return api;
        }

        /// <summary>
        /// The editor's own pages: the generic serial-port page.
        /// </summary>
        public virtual IDriverControl NewGUI(uint DriverID, string Group)
        {
            return Group == "guimachinesio" ? new PortSIOControl() : null;
        }

        /// <summary>
        /// The number stored under Key in the driver's settings, 0 when unset.
        /// </summary>
        public virtual uint InQuiry(uint DriverID, string Key)
        {
            return Convert.ToUInt32(DriverAPIs(DriverID)[Key]);
        }

        public abstract object GetPropertySummary(uint DriverID, string strKey);

        public abstract object GetPropertyName(uint DriverID);

        public abstract object GetPropertyMakerName(uint DriverID);
    }
}
