/*
 * Dialog kinds; Success is zero, so an unset DialogType reads as Success.
 */
namespace Ixrolia.Utility
{
    public enum DialogType
    {
        Success = 0,
        Warning = 1,
        Error = 2,
        Custom = 3
    }
}
