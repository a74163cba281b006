namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Raised by the repeater views for each item view they add.
    /// </summary>
    public delegate void RepeaterViewItemAddedEventHandler(object sender, RepeaterViewItemAddedEventArgs e);
}
