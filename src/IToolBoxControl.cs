/*
 * Contract for the child control that a ToolboxTabPage forwards updates to.
 */
using System.Windows.Forms;

namespace GenericUILib
{
    public interface IToolBoxControl
    {
        /// <summary>
        /// The page forwards data only if this does not exceed GeneralLib.ProtectionLevel.
        /// </summary>
        int IsForDeveloper { get; }

        void ManageTags(string id, string data, string[] tags);
        void ConnectionUI(bool comConnected, bool btConnected);
        void ConstantUIUpdate();
    }
}
