namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// Represents the method that will handle a progress event for a file transfer between a
    /// Windows CE device and a desktop computer.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="BytesTransferedEventArgs"/> object that contains the event data.</param>
    /// <remarks>
    /// When you create a <b>RAPIBytesTransferedEventHandler</b> delegate, you identify the method
    /// that will handle the event raised during a file transfer between a Windows CE device and a
    /// desktop computer. To associate the event handler with the event, add an instance of the
    /// delegate to the event. The event handler is called whenever the event occurs, unless you
    /// remove the delegate from the event.
    /// </remarks>
    public delegate void RAPIBytesTransferedEventHandler(object sender, BytesTransferedEventArgs e);
}
