using System;

namespace GenericUILib
{
    /// <summary>
    /// Immutable payload for received device data; the tags array is stored as passed, not copied.
    /// </summary>
    public class ReceivedDataEventArgs : EventArgs
    {
        /// <summary>
        /// Data to be processed
        /// </summary>
        public string[] DataTags { get; private set; }
        /// <summary>
        /// General data
        /// </summary>
        public string Data { get; private set; }
        /// <summary>
        /// The data header id
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Constructor that initializes properties
        /// </summary>
        /// <param name="id">The data header id</param>
        /// <param name="data">The data</param>
        /// <param name="tags">The tags</param>
        public ReceivedDataEventArgs(string id, string data, string[] tags)
        {
            // No argument is checked, so any property may be null.
            DataTags = tags;
            Data = data;
            Id = id;
        }

    }

}
