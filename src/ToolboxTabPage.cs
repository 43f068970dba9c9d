using System.Windows.Forms;

namespace GenericUILib
{
    /// <summary>
    /// Tab page that forwards connection state, UI refresh and received data to the first child
    /// implementing IToolBoxControl.
    /// </summary>
    public class ToolboxTabPage : TabPage
    {

        public IToolBoxControl MainControl { get; private set; }

        /// <summary>
        /// Subscribes to GeneralLib.ManageData each time a main control is found, so calling this
        /// twice delivers each event twice.
        /// </summary>
        public void GetMainControl()
        {
            foreach (Control control in Controls)
            {
                MainControl = control as IToolBoxControl;

                if (MainControl != null)
                {
                    GeneralLib.ManageData += HandleDataEvent;
                    break;
                }
            }
        }

        public void UpdateConnectionUI(bool comConnection, bool btConnection)
        {
            MainControl?.ConnectionUI(comConnection, btConnection);
        }

        public void UpdateUI()
        {
            MainControl?.ConstantUIUpdate();
        }

        public void ManageTags(string id, string data, string[] tags)
        {
            MainControl?.ManageTags(id, data, tags);
        }

        public void HandleDataEvent(object sender, ReceivedDataEventArgs args)
        {
            // A null main control makes the comparison false, so data is dropped until a control
            // is found.
            // Data reaches the control only when its required level does not exceed the current
            // protection level.
            if (MainControl?.IsForDeveloper <= GeneralLib.ProtectionLevel)
            {
                ManageTags(args.Id, args.Data, args.DataTags);
            }
        }

        /// <summary>
        /// Unsubscribes from GeneralLib.ManageData so the static event no longer holds the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) GeneralLib.ManageData -= HandleDataEvent;
            base.Dispose(disposing);
        }
    }
}
