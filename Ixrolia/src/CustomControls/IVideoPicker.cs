namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Picks a video on the device (a platform service); the platform's VideoPicker implements it.
    /// </summary>
    public interface IVideoPicker
    {
    }
}
