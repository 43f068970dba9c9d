/*
 * Contract for objects that hand out an Options value on request.
 */
using System.Windows.Forms;

namespace GenericUILib
{
    public interface IHaveOptions
    {
        Options GetOptions();

    }
}
