namespace Ixrolia.Modules.Settings.Models
{
    /// <summary>
    /// One app on the device: its package (Library), its label and whether it is enabled.
    /// </summary>
    public class OtherApplication
    {
        public string Library { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
