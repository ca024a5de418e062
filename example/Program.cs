// Stands in for the HMI screen editor that loads the SIES5 SIO driver: it fills driver 1's settings,
// prints the driver's texts and opens the page that the driver hands out for a group, as the editor does.
//   usage: [group] [address]    (group "guiworddevice" when not given)
using System;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;
using ComSystem.BaseClasses.EditDriver.Interface;

namespace ComSystem.Drivers.SIES5SIO.Example
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that runs Application.Run.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // C# looks in the enclosing ComSystem.Drivers.SIES5SIO namespace before the using
            // directives, so this is that namespace's DriverProperty rather than the abstract SDK
            // base.
            DriverProperty driver = new DriverProperty();
            // The page edits this same object, which is why the address and summary printed after
            // closing show what the user entered.
            DriverAPI settings = driver.DriverAPIs(1);
            settings["dev,model"] = "0";
            settings["dev,address"] = args.Length > 1 ? args[1] : "";
            // Keys and values alternate, so the loop steps by two and stores, for example,
            // "[sio],speed" = "0096", which the port page shows as 9600.
            string[] sio = { "siotype", "1", "speed", "0096", "length", "2", "parity", "2", "stop", "1", "flow", "1",
                "timeout", "1000", "retry", "3", "txwait", "0" };
            for (int i = 0; i < sio.Length; i += 2) {
                settings["[sio]," + sio[i]] = sio[i + 1];
            }

            Console.WriteLine("Driver: {0}, maker: {1}", driver.GetPropertyName(1), driver.GetPropertyMakerName(1));
            Console.WriteLine("Node: {0}", driver.GetPropertySummary(1, "[node,summary]"));
            Console.WriteLine("SIO: {0}", driver.GetPropertySummary(1, "[sio,summary]"));

            string group = args.Length > 0 ? args[0] : "guiworddevice";
            // A null page means the driver has no page for that group, as with "guiother" in the
            // tests.
            IDriverControl control = driver.NewGUI(1, group);
            if (control == null) {
                Console.WriteLine("No page for group {0}", group);
                return;
            }

            Form form = new Form();
            form.Text = group;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // IDriverControl does not derive from Control, so the page is cast to be added to the
            // form.
            form.Controls.Add((Control)control);
            // A device page stores its address and raises Closed itself, so the handler only
            // prints and closes; other pages get an OK button that saves them with
            // UpdateData(true) before the summary is printed again.
            if (control is DeviceControl) {
                control.Closed += delegate {
                    Console.WriteLine("dev,address: {0}", settings["dev,address"]);
                    form.Close();
                };
            } else {
                Button ok = new Button();
                ok.Text = "OK";
                // The button sits just under the page, and the auto-sizing form grows to hold
                // both.
                ok.Top = ((Control)control).Bottom;
                ok.Click += delegate {
                    control.UpdateData(true);
                    Console.WriteLine("SIO: {0}", driver.GetPropertySummary(1, "[sio,summary]"));
                    form.Close();
                };
                form.Controls.Add(ok);
            }
            // Runs the message loop until one of the handlers above, or the user, closes the form.
            Application.Run(form);
        }
    }
}
