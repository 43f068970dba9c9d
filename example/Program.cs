/*
 * Runs a small window that hosts one tool control in a ToolboxTabPage, gives it a connection
 * state, refreshes it from a timer, hands it one reading through GeneralLib, and then places a
 * child form beside the main window. A reading goes from GeneralLib.ReceiveData to the page and on
 * to ReadingControl.ManageTags. OnShown calls GetMainControl before any data or refresh call, so
 * the page has found its control by the time those calls reach it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GenericUILib.Example
{
    /// <summary>
    /// The example's tool control: shows in labels what its tab page hands it.
    /// </summary>
    public class ReadingControl : UserControl, IToolBoxControl
    {
        readonly Label connectionLabel = new Label { Dock = DockStyle.Top };
        readonly Label refreshLabel = new Label { Dock = DockStyle.Top };
        readonly Label readingLabel = new Label { Dock = DockStyle.Top };
        int refreshCount;

        public ReadingControl()
        {
            Dock = DockStyle.Fill;
            // Top-docked controls stack in reverse order of adding, so connectionLabel ends up on
            // top and readingLabel at the bottom.
            Controls.AddRange(new Control[] { readingLabel, refreshLabel, connectionLabel });
        }

        /// <summary>
        /// Zero is not greater than the default ProtectionLevel of 0, so received data reaches this
        /// control without the level being raised.
        /// </summary>
        public int IsForDeveloper => 0;

        public void ManageTags(string id, string data, string[] tags)
        {
            readingLabel.Text = $"Last reading: id {id}, data {data}, tags {string.Join(", ", tags)}";
        }

        public void ConnectionUI(bool comConnected, bool btConnected)
        {
            connectionLabel.Text = $"COM connected: {comConnected}, Bluetooth connected: {btConnected}";
        }

        public void ConstantUIUpdate()
        {
            refreshLabel.Text = "Refreshes: " + ++refreshCount;
        }
    }

    /// <summary>
    /// Does the caller's part: hosts the tool control in a tab page, feeds it and places a child form.
    /// </summary>
    public class MainForm : Form
    {
        readonly ToolboxTabPage page = new ToolboxTabPage { Text = "Device" };
        readonly Timer timer = new Timer { Interval = 500 };

        public MainForm()
        {
            Text = "GenericUILib example";
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(100, 100, 500, 300);
            page.Controls.Add(new ReadingControl());
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(page);
            Controls.Add(tabs);
            // Each 500 ms tick asks the page to refresh its tool control, and ReadingControl shows
            // that refresh as a growing counter.
            timer.Tick += (sender, e) => page.UpdateUI();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            page.GetMainControl();
            page.UpdateConnectionUI(true, false);
            timer.Start();
            GeneralLib.ReceiveData("T1", "23.5", new[] { "temperature", "C" });

            var child = new Form { Text = "Child", StartPosition = FormStartPosition.Manual, Size = new Size(200, 150) };
            // With this form at (100, 100) sized 500x300 and the child 200x150, Right|Middle aims
            // for x = 600 and y = 100 + (300 - 150) / 2 = 175. The child's Manual start position
            // keeps that location when it is shown.
            PositionForms.PositionChildForm(this, child, PositionForms.PositionStage.Right | PositionForms.PositionStage.Middle);
            child.Show(this);
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
