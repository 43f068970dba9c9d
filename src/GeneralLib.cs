
namespace GenericUILib
{
    /// <summary>
    /// Library-wide state shared by the tool controls: the protection level and the received data event.
    /// </summary>
    public static class GeneralLib
    {
        /// <summary>
        /// Raised when the caller's device code hands in received data.
        /// </summary>
        public static event ReceivedDataEventHandler ManageData;

        /// <summary>
        /// Data reaches a tool control only when its IsForDeveloper is not greater than this level.
        /// </summary>
        public static int ProtectionLevel { get; set; }

        /// <summary>
        /// Hands received device data to every subscriber of ManageData.
        /// </summary>
        /// <param name="id">The data header id</param>
        /// <param name="data">The data</param>
        /// <param name="tags">The tags</param>
        public static void ReceiveData(string id, string data, string[] tags)
        {
            ManageData?.Invoke(null, new ReceivedDataEventArgs(id, data, tags));
        }
    }
}
