
namespace GenericUILib
{
    /// <summary>
    /// Options exposed by a UI part that implements IHaveOptions.
    /// </summary>
    public class Options
    {
    }
}
