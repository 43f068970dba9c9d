/*
 * Contract exposing a read-only flag telling whether a process is running.
 */
namespace GenericUILib
{
    public interface IPowerSave
    {
        bool ProcessRunning { get; }
    }
}
