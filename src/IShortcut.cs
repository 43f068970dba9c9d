/*
 * Contract for objects that react to key events through ManageKeyPress.
 */
using System.Windows.Forms;

namespace GenericUILib
{
    public interface IShortcut
    {
        void ManageKeyPress(KeyEventArgs key);
    }
}
