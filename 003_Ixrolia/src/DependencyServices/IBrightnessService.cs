namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// The screen's brightness on a 0–1 scale (a platform service).
    /// </summary>
    public interface IBrightnessService
    {
        double GetBrightness();

        void SetBrightness(double brightness);
    }
}
