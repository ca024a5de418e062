// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// the entry that the editor calls on a driver.
namespace ComSystem.BaseClasses.EditDriver.Interface
{
    public interface IDriverProperty
    {
        IDriverControl NewGUI(uint DriverID, string Group);

        uint InQuiry(uint DriverID, string Key);

        object GetPropertySummary(uint DriverID, string strKey);

        object GetPropertyName(uint DriverID);

        object GetPropertyMakerName(uint DriverID);
    }
}
