// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// what the editor calls on a driver's page.
using System;

namespace ComSystem.BaseClasses.EditDriver.Interface
{
    public interface IDriverControl
    {
        event EventHandler Closed;

        uint UpdateData(bool bSave);
    }
}
