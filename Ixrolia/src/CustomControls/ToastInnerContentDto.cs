/*
 * Carries a toast's message, type and display delay as settable properties.
 */
using System;

namespace Ixrolia.CustomControls;

public class ToastInnerContentDto
{
    public TimeSpan ToastDelay { get; set; }

    public string Message { get; set; }
    public ToastType ToastType { get; set; }
}
