namespace Ixrolia.Styles.Utility
{
    /// <summary>
    /// The shape of a row that DialogManager's item templates show: its text is Text1.
    /// </summary>
    public class DialogSource
    {
        public string Text1 { get; set; }
    }
}
