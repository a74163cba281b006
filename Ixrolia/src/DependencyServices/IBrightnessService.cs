namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// The screen's brightness on a 0-1 scale (the QR pass raises it to 1 and puts it back).
    /// </summary>
    public interface IBrightnessService
    {
        double GetBrightness();
        void SetBrightness(double brightness);
    }
}
