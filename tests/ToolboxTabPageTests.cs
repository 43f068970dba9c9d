/*
 * Exercises ToolboxTabPage with a recording tool control. The tests cover finding the main control
 * among the page's controls, forwarding connection state and refreshes to it, and passing
 * GeneralLib data through the protection level check. GeneralLib's event and level are static and
 * shared by every test, so parallel runs are turned off. Each test's Dispose removes the page's
 * handler and resets the level.
 */
using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GenericUILib.Tests
{
    /// <summary>
    /// A caller's tool control: records what the tab page hands it.
    /// </summary>
    class RecordingControl : UserControl, IToolBoxControl
    {
        public int IsForDeveloper { get; set; }
        /// <summary>
        /// Holds the id, data and joined tags of the last delivered reading. A dropped reading
        /// leaves it unchanged, which is what the assertions compare against.
        /// </summary>
        public string Received { get; private set; }
        public string Connection { get; private set; }
        public int Updates { get; private set; }

        public void ManageTags(string id, string data, string[] tags)
        {
            Received = id + "|" + data + "|" + string.Join(",", tags);
        }

        public void ConnectionUI(bool comConnected, bool btConnected)
        {
            Connection = comConnected + "," + btConnected;
        }

        public void ConstantUIUpdate()
        {
            Updates++;
        }
    }

    public class ToolboxTabPageTests : IDisposable
    {
        readonly ToolboxTabPage page = new ToolboxTabPage();
        readonly RecordingControl control = new RecordingControl();

        public ToolboxTabPageTests()
        {
            // The plain Label is added first, so GetMainControl has to pass over a control that is
            // not an IToolBoxControl.
            page.Controls.Add(new Label());
            page.Controls.Add(control);
        }

        public void Dispose()
        {
            // Without this, the static event would keep calling this page in later tests.
            GeneralLib.ManageData -= page.HandleDataEvent;
            GeneralLib.ProtectionLevel = 0;
            page.Dispose();
        }

        [Fact]
        public void MainControlGetsConnectionStateAndRefreshes()
        {
            page.GetMainControl();
            page.UpdateConnectionUI(true, false);
            page.UpdateUI();
            page.UpdateUI();

            Assert.Same(control, page.MainControl);
            Assert.Equal("True,False", control.Connection);
            Assert.Equal(2, control.Updates);
        }

        [Fact]
        public void DataHandedToGeneralLibReachesControlUpToProtectionLevel()
        {
            control.IsForDeveloper = 2;
            GeneralLib.ProtectionLevel = 2;
            page.GetMainControl();

            GeneralLib.ReceiveData("T1", "23.5", new[] { "temp", "C" });
            Assert.Equal("T1|23.5|temp,C", control.Received);

            GeneralLib.ProtectionLevel = 1;
            GeneralLib.ReceiveData("T2", "24.0", new[] { "temp" });
            // IsForDeveloper 2 is now greater than level 1, so T2 is dropped and the first reading
            // stays.
            Assert.Equal("T1|23.5|temp,C", control.Received);
        }

        [Fact]
        public void PageWithoutToolControlDropsData()
        {
            var plainPage = new ToolboxTabPage();
            plainPage.Controls.Add(new Label());
            plainPage.GetMainControl();
            GeneralLib.ManageData += plainPage.HandleDataEvent;
            try
            {
                GeneralLib.ReceiveData("T1", "23.5", new[] { "temp" });
                plainPage.UpdateUI();
                // With no IToolBoxControl on the page, MainControl stays null, and the data and
                // refresh calls above complete without throwing.
                Assert.Null(plainPage.MainControl);
            }
            finally
            {
                GeneralLib.ManageData -= plainPage.HandleDataEvent;
            }
        }
    }
}
