/*
 * Platform service that switches the status bar between light and dark icons.
 */
namespace Ixrolia.DependencyServices
{
    public interface IStatusBarStyleManager
    {
        void UpdateStatusBarTheme(bool isLightStatusBarIcon);
    }
}
