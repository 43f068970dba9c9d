namespace GenericUILib
{
    /// <summary>
    /// Event related to data received
    /// </summary>
    /// <param name="sender">Who sends the event</param>
    /// <param name="e">Event arguments</param>
    public delegate void ReceivedDataEventHandler(object sender, ReceivedDataEventArgs e);
}
