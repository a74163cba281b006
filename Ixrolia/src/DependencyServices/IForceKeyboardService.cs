namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// Hides the soft keyboard, and keeps the page above it while the listener is on (a platform
    /// service).
    /// </summary>
    public interface IForceKeyboardService
    {
        void DismissKeyboard();

        void EnableKeyboardOverlayListener();

        void DisableKeyboardOverlayListener();
    }
}
