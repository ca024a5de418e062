/*
 * Base for the page tests: each instance holds one driver entry, its driver 1 settings and one
 * form that hosts every page opened. xUnit makes a new instance for each test and disposes it
 * afterwards, so settings and pages do not carry over between tests.
 */
using System;
using System.Windows.Forms;

using ComSystem.BaseClasses.EditDriver;

namespace ComSystem.Drivers.SIES5SIO.Tests
{
    /// <summary>
    /// Opens the pages that the driver hands out in a shown window, as the editor does.
    /// </summary>
    public abstract class PageTest : IDisposable
    {
        protected readonly DriverProperty Driver = new DriverProperty();
        private readonly Form m_form = new Form();

        protected DriverAPI Settings
        {
            get { return Driver.DriverAPIs(1); }
        }

        protected DriverControl Open(string group)
        {
            DriverControl page = (DriverControl)Driver.NewGUI(1, group);
            m_form.Controls.Add(page);
            // Showing the form and pumping messages lets each page's Load run, which fills its
            // controls from the settings, before the test reads them.
            m_form.Show();
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// Buttons are found by name at any depth within the page.
        /// </summary>
        protected static void Press(DriverControl page, params string[] buttons)
        {
            foreach (string button in buttons) {
                ((Button)page.ControlGet(button)).PerformClick();
            }
        }

        public void Dispose()
        {
            // Disposing the form also disposes the pages added to it.
            m_form.Dispose();
        }
    }
}
